/*
 * Lists the four phases a shake can be in, including Inactive.
 */
using UnityEngine;

namespace EZCameraShake
{
    public enum CameraShakeState
    {
        FadingIn,
        FadingOut,
        Sustained,
        Inactive
    }
}
