public class ModEngine {

	//Mod switch and version
	public static bool _runningMod = true;
	public static string _modVersion = "v1.0.0";

	//Dataload multiplier while cruising
	public static float _cruiseDataloadMultiplier = 2f;

	//Shows mod parts in blue in the editor
	public static bool _highlightModParts = false;
}
