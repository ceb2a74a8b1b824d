// Stand-in for the Unity engine's scene loading, not Unity itself: scenes are builders that a host
// registers with Engine.AddScene, in build order.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.activeScene, name = Engine.scenes[Engine.activeScene].name };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Load(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.Load(Engine.scenes.FindIndex(scene => scene.name == sceneName));
        }

        /// <summary>
        /// Reports progress 0.9 at once; the scene loads at the end of the frame, and then the operation is done.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { progress = 0.9f };
            Engine.pendingLoad = operation;
            Engine.pendingScene = Engine.scenes.FindIndex(scene => scene.name == sceneName);
            return operation;
        }
    }
}
