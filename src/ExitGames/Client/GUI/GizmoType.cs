/*
 * Lists wire and solid gizmo shapes, and declares a callback that receives a user, a provider and
 * an exception.
 */
using UnityEngine;

namespace ExitGames.Client.GUI {
    public enum GizmoType
    {
        WireSphere,
        Sphere,
        WireCube,
        Cube,
    }

}

namespace KiiCorp.Cloud.Storage.Connector {
    public delegate void KiiSocialCallback(KiiCorp.Cloud.Storage.KiiUser user, Provider provider, System.Exception exception);
}
