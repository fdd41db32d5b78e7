public class presets {

	//Preset builds. Row 0 is the default build, of vanilla parts only: column 3 is the weapon code,
	//column 4 the body code ending with the head code.
	public static string[,] presetN = new string[,] {
		{"", "", "", "J0000701A0000101E0000101EDAL", "A0000201B0000201J0000101S0000201T0000102I00001010100"}
	};
}
