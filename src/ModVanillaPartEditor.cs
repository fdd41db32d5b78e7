using UnityEngine;

public class ModVanillaPartEditor {

	//Hook for edits to vanilla part models; no part needs one, so the model comes back as it is
	public static GameObject PartEditor(GameObject model){
		return model;
	}
}
