/*
 * Defines object kinds, coded None 0 through Particle 4, and four quality levels.
 */
namespace AmplifyMotion {
    using UnityEngine;

    // object type
    public enum ObjectType
    {
        None = 0,
        Solid = 1,
        Skinned = 2,
        Cloth = 3,
        Particle = 4
    }

    public enum Quality
    {
        Mobile,
        Standard,
        Standard_SM3,
        SoftEdge_SM3
    }
}    
