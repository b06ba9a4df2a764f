// Stand-in for the Unity player's frame loop and its time, input and coroutines (UnityEngine.Time, Input,
// WaitForSeconds, WaitForSecondsRealtime, WaitUntil). Host is what Unity itself does: step a frame, press
// a key, load the scene that a script asked for, and start over from an empty world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        internal const float fixedStep = 0.02f;
        static List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static double time, unscaledTime, fixedTime;
        internal static float delta;
        internal static bool inFixed;
        static int frame;
        internal static string pendingScene;

        // The code that builds each scene's objects, by scene name, as Unity's scene files would.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // Every test starts here: no objects, empty PlayerPrefs, timeScale 1.
        public static void Reset()
        {
            Clear();
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            time = unscaledTime = fixedTime = 0;
            pressed.Clear();
            pendingScene = null;
            SceneManager.active = "";
            Shader.keywords.Clear();
            Advertisement.gameId = null;
            CrossPlatformInputManager.held.Clear();
            Application.quitRequested = false;
        }

        // The key reads as down in the next frame only, until the frame after it starts.
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Run(float seconds, float frameLength = fixedStep)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frameLength)
            {
                Step(frameLength);
            }
        }

        // One frame in Unity's order: Start, FixedUpdate steps, Update, coroutines, LateUpdate, scene load.
        public static void Step(float seconds)
        {
            frame++;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            delta = seconds * Time.timeScale;
            time += delta;
            unscaledTime += seconds;
            foreach (MonoBehaviour b in Live())
            {
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            inFixed = true;
            while (Time.timeScale > 0 && fixedTime + fixedStep <= time + 1e-6)
            {
                fixedTime += fixedStep;
                Each("FixedUpdate");
            }
            inFixed = false;
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (Ready(r) && !Advance(r))
                {
                    routines.Remove(r);
                }
            }
            Each("LateUpdate");
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Clear();
                SceneManager.active = name;
                Action build;
                if (scenes.TryGetValue(name, out build)) build();
            }
        }

        static void Clear()
        {
            foreach (GameObject g in GameObject.world)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            GameObject.world.Clear();
            routines.Clear();
        }

        static List<MonoBehaviour> Live()
        {
            return GameObject.world.ToArray().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Live())
            {
                if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) b.Call(method);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frame;
            if (r.body.Current is WaitForSeconds) r.until = time + ((WaitForSeconds)r.body.Current).seconds;
            if (r.body.Current is WaitForSecondsRealtime) r.until = unscaledTime + ((WaitForSecondsRealtime)r.body.Current).seconds;
            return true;
        }

        static bool Ready(Routine r)
        {
            object wait = r.body.Current;
            if (wait is WaitForSeconds) return time >= r.until - 1e-6;
            if (wait is WaitForSecondsRealtime) return unscaledTime >= r.until - 1e-6;
            if (wait is WaitUntil) return ((WaitUntil)wait).predicate();
            return frame > r.frame;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        // Scaled; inside FixedUpdate it is the fixed step.
        public static float deltaTime { get { return Host.inFixed ? Host.fixedStep : Host.delta; } }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }
}
