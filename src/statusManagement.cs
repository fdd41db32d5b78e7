using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state of one machine that its parts read: which meshes are hidden, and the weapon
/// anchors.
/// </summary>
public class statusManagement : MonoBehaviour
{
	public bool _TorsoHidden;
	public bool _LegsHidden;
	/// <summary>
	/// Whether each renderer named by a part's SearchRenderer is hidden, by that name.
	/// </summary>
	public Dictionary<string, bool> _GenericHidden = new Dictionary<string, bool>();

	public GameObject _wepL;
	public GameObject _wepR;
}
