using UnityEngine;

/// <summary>
/// Settings of the screen effect that adds noise to the picture, driven by the menu's sequences.
/// Drawing the effect is the renderer's and is not written here.
/// </summary>
public class VertexNoise : MonoBehaviour
{
	public float amount;
}
