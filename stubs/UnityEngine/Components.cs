// Stand-in for the Unity engine's plain services and components (PlayerPrefs, Debug, Application, Screen,
// Physics, Collider, Rigidbody, audio, GUIText, Animation, Animator, Mesh, Shader, the script attributes):
// they hold the values they are given; nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static bool quitRequested;
        public static int loadedLevel = 0;
        public static int levelCount = 1;

        public static void Quit()
        {
            quitRequested = true;
            Debug.Log("Application.Quit asked");
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public static class Physics
    {
        public static void IgnoreCollision(Collider a, Collider b) { }
    }

    public class AudioClip : Object { }

    public enum AudioRolloffMode { Linear }

    public class AudioSource : Behaviour
    {
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class GUIText : Behaviour
    {
        public Material material = new Material();
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
                return states[clip];
            }
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
    }

    // The arrays are copied both ways, as Unity's are.
    public class Mesh : Object
    {
        Vector3[] vertexArray = new Vector3[0];
        Vector3[] normalArray = new Vector3[0];

        public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])value.Clone(); } }
    }

    public static class Shader
    {
        internal static HashSet<string> keywords = new HashSet<string>();

        public static void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public static void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public static bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
    }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
