using UnityEngine;

/// <summary>
/// Settings of the screen effect that shifts the picture, driven by the menu's sequences. Drawing
/// the effect is the renderer's and is not written here.
/// </summary>
public class VertexShift : MonoBehaviour
{
	public float amount;
	public float contrast;
	public float brightness;
}
