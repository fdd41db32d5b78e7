/*
 * Holds a single object reference for a part, _snipeCam, and runs no code.
 */
using UnityEngine;

public class partsData : MonoBehaviour
{
	public GameObject _snipeCam;
}
