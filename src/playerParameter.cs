public class playerParameter {

	//Signed-in user's ID, filled by the sign-in service
	public static string _steamID;

	//Build codes of the main and sub machines
	public static string _partsCodeMain;
	public static string _wepLCodeMain;
	public static string _wepRCodeMain;
	public static string _partsCodeSub;
	public static string _wepLCodeSub;
	public static string _wepRCodeSub;

	//Machine figures, each with the amount the parts add
	public static float _maxHealth;
	public static float _addMaxHealth;
	public static float _currentWeight;
	public static float _addCurrentWeight;
	public static float _wWeightL;
	public static float _wWeightR;
	public static float _thrust;
	public static float _addThrust;
	public static float _corneringForce;
	public static float _addCorneringForce;
	public static float _lockonRange;
	public static float _addLockonRange;
	public static float _processingSpeed;
	public static float _addProcessingSpeed;

	public static bool checkSecretParts01(){
		return SaveData.GetInt("SECRETPARTS01", 0) == 1;
	}

	public static bool checkSecretAllavo(){
		return SaveData.GetInt("ALLAVO", 0) == 1;
	}
}
