using UnityEngine;

/// <summary>
/// Instances handed out by Instantiate come back through Destroy, so a pool can reuse them instead
/// of creating new ones.
/// </summary>
public interface IPunPrefabPool
{
    /// <summary>Called to instantiate a prefab (you need to provide a pooled instance in return).</summary>
    /// <param name="prefabId">Prefab identifier. Used to find and load the actual GameObject.</param>
    /// <param name="position">Position for the new instance.</param>
    /// <param name="rotation">Rotation for the new instance.</param>
    /// <returns>A GameObject with network view or null.</returns>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    /// <summary>Called to destroy a GameObject.</summary>
    /// <param name="gameObject">The instance to get rid of.</param>
    void Destroy(GameObject gameObject);
}
