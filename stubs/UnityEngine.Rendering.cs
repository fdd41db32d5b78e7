// Stand-in for Unity's UnityEngine.Rendering namespace: the blend factors the scripts write into
// materials, with Unity's numbers. Not Unity; nothing is rendered.
namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        SrcAlpha = 5,
        OneMinusSrcAlpha = 10
    }
}
