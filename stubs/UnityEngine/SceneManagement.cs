// Stand-in for the Unity engine, which cannot run here: additive scenes built by the host.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single, Additive
    }

    public struct Scene
    {
        public bool isLoaded { get; internal set; }
    }

    public static class SceneManager
    {
        // The menu scene counts too.
        public static int sceneCount
        {
            get { return Host.scenes.Count; }
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Host.Load(sceneName);
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { isLoaded = Host.scenes.Contains(name) };
        }

        public static void UnloadSceneAsync(string sceneName)
        {
            Host.Unload(sceneName);
        }
    }
}
