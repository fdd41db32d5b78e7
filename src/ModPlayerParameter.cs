public class ModPlayerParameter {

	//Number of ALLAVO (JKR) mod parts on the player's machine
	public static int _JKRmodCount;
}
