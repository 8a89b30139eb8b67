// The Unity stand-in's UI text, and scenes that the host builds.
namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new();
        static string active;

        public static void Register(string name, Action build) => builders[name] = build;
        public static Scene GetActiveScene() => new() { name = active };

        /// <summary>
        /// Builds at once here, while Unity completes the load on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.all.Clear();
            MonoBehaviour.routines.Clear();
            active = sceneName;
            builders[sceneName]();
        }
    }
}
