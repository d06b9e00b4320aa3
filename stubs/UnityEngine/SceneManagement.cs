// Stand-in for UnityEngine.SceneManagement: one scene, the one the host built.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = "Loading" };
        }
    }
}
