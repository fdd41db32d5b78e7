/*
 * Picks linear velocity, angular velocity or both, coded zero to two.
 */
using UnityEngine;

public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2
}
