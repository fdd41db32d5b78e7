public class ModLockedModules {

	//Locked tables: part name, SaveData key, frame ID, display name
	public static string[,] _lockedHeads = new string[,] {
		{"H00head12", "ZEPH", "head12", "ZEPH'S PRIVATE HEAD"},
		{"H00head27", "OLEK", "head27", "OLEK'S PRIVATE HEAD"},
		{"H00head70", "TAVO", "head70", "TAVO'S PRIVATE HEAD"},
		{"H00head42", "ZOLA", "head42", "ZOLA'S PRIVATE HEAD"},
		{"H00head37", "VEKT", "head37", "VEKT'S PRIVATE HEAD"},
		{"H00head22", "GURREN", "head22", "GURREN"},
		{"H00head66", "FELIX", "head66", "FELIX"}
	};
	public static string[,] _lockedParts = new string[,] {
		{"L00J50_05", "DORAN", "J50_05", "ORNATUS PROJECT"},
		{"L00J40_13", "IVAN", "J40_13", "STARSEEKER PROJECT"},
		{"L00J40_14", "ALK", "J40_14", "SYS.PROTO_|-ORN"}
	};

	//Unlock status, row for row, read from SaveData at each use
	public static bool[] _headUnlockStatus {
		get { return UnlockStatus(_lockedHeads); }
	}
	public static bool[] _partUnlockStatus {
		get { return UnlockStatus(_lockedParts); }
	}

	static bool[] UnlockStatus(string[,] table){
		bool[] status = new bool[table.GetLength(0)];
		for (int i = 0; i < status.Length; i++) {
			status[i] = SaveData.GetInt(table[i, 1], 0) == 1;
		}
		return status;
	}

	//Gives the name back, or, for a locked part not yet unlocked, a name no bundle holds
	public static string partAccessCheck(string name){
		foreach (string[,] table in new string[][,] {_lockedHeads, _lockedParts}) {
			for (int i = 0; i < table.GetLength(0); i++) {
				if (table[i, 2] == name && SaveData.GetInt(table[i, 1], 0) != 1) {
					return "locked/" + name;
				}
			}
		}
		return name;
	}
}
