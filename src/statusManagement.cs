using UnityEngine;

/// <summary>
/// Shared state of one machine that its parts read: which meshes are hidden, and the weapon
/// anchors.
/// </summary>
public class statusManagement : MonoBehaviour
{
	public bool _TorsoHidden;
	public bool _LegsHidden;
	public bool _GenericHidden;

	public GameObject _wepL;
	public GameObject _wepR;
}
