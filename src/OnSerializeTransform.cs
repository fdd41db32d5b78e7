using UnityEngine;

public enum OnSerializeTransform
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    /// <summary>
    /// Not a flags enum: 3 and 4 are separate values, not bit combinations.
    /// </summary>
    PositionAndRotation = 3,
    All = 4 // pos, rot and scale
}
