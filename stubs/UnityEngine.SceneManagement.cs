// Stand-in for Unity's UnityEngine.SceneManagement namespace. Not Unity: the scenes themselves are
// the host's, so loading one records which scene was asked for and loads nothing.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int s_Active;

        public static void LoadScene(int sceneBuildIndex)
        {
            s_Active = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = s_Active };
        }
    }
}
