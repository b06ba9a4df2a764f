// Stand-in for Unity's UI and scene manager (UnityEngine.UI, UnityEngine.SceneManagement) and the empty
// UnityEngine.Video: the UI components hold their values; a scene load happens at the end of the frame.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color;
    }

    public class Slider : Behaviour
    {
        float sliderValue;

        public float value { get { return sliderValue; } set { sliderValue = System.Math.Clamp(value, 0f, 1f); } }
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
        internal static string active = "";

        // The old scene's objects are gone at the end of this frame, and Host builds the new one.
        public static void LoadScene(string sceneName)
        {
            Debug.Log("loading scene " + sceneName);
            Host.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}

namespace UnityEngine.Video
{
    // Nothing of it is used; a namespace needs a type to be seen from another assembly.
    class Placeholder { }
}
