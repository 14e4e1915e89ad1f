// Stand-in for Unity's UI and scene management (UnityEngine.UI, UnityEngine.SceneManagement): only
// the members that src/ and the player call. Not Unity itself.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }

    /// <summary>The player's `press` runs what the scene wires to onClick.</summary>
    public class Button : Component
    {
        public System.Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };

        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
