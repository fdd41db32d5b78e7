public class config {

	//Debug build switch
	public static bool _usingDebug = false;
}
