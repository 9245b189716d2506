// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), not Unity's code: the load
// happens at the end of the frame, destroying the old scene and building the one asked for.
namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) => EngineHost.RequestScene(EngineHost.IndexOf(sceneName));
        public static void LoadScene(int sceneBuildIndex) => EngineHost.RequestScene(sceneBuildIndex);
    }
}
