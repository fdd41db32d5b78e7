public class commonVariables {

	//Place the game is in; 2 is the VR main storage, above 2 the other stages
	public static int _currentPlace;

	//The player's machine in the stages
	public static machineStatus _machineStatus;
}
