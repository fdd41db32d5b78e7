/*
 * Swings this object's local rotation back and forth around a fixed base angle every frame,
 * driving each axis with its own sine wave.
 */
using UnityEngine;

public class FlutterRotate : MonoBehaviour
{
    public float offset;
    public float rotationSpeedX = 45f;
    public float rotationSpeedY = 45f;
    public float rotationSpeedZ = 45f;
    public float maxRotationAngleX = 45f;
    public float maxRotationAngleY = 45f;
    public float maxRotationAngleZ = 45f;
    public Vector3 startRotation = Vector3.zero;

    void Update()
    {
        {
            // The sine phase advances rotationSpeed degrees per second, so a speed of 45 gives one
            // full swing every 8 seconds; the result stays between minus and plus the max angle,
            // and offset shifts the phase by that many seconds.
            float rotX = maxRotationAngleX * Mathf.Sin((Time.time + offset) * rotationSpeedX * Mathf.Deg2Rad);
            float rotY = maxRotationAngleY * Mathf.Sin((Time.time + offset) * rotationSpeedY * Mathf.Deg2Rad);
            float rotZ = maxRotationAngleZ * Mathf.Sin((Time.time + offset) * rotationSpeedZ * Mathf.Deg2Rad);

            // The sway is added to startRotation as Euler angles before conversion, so
            // startRotation is the centre of the swing.
            Vector3 rotation = startRotation + new Vector3(rotX, rotY, rotZ);
            transform.localRotation = Quaternion.Euler(rotation);
        }
    }
}
