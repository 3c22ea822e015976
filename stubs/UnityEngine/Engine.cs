// A stand-in for the Unity engine, not the engine itself: the frame loop that the host drives,
// 2D contacts, time, input and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject, float)> doomed = new List<(GameObject, float)>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        // One frame: Start for new scripts, Update for all, then contacts, destroys and a
        // pending scene load. Objects made during the frame run from the next one.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var live = objects.ToArray();
            var scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start", null);
            }
            foreach (var script in scripts.Where(s => s.enabled))
            {
                Call(script, "Update", null);
            }
            Contacts(live);
            foreach (var entry in doomed.Where(d => d.Item2 <= Time.time).ToArray())
            {
                doomed.Remove(entry);
                objects.Remove(entry.Item1);
            }
            Input.heldBefore = new HashSet<KeyCode>(Input.held);
            if (SceneManager.pending >= 0)
            {
                objects.Clear();
                doomed.Clear();
                touching.Clear();
                SceneManager.loadedIndex = SceneManager.pending;
                SceneManager.pending = -1;
                SceneManager.scenes[SceneManager.loadedIndex]();
            }
        }

        // Each pair of boxes that starts to overlap is told on both sides, once.
        private static void Contacts(GameObject[] live)
        {
            var boxes = live.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Length; i++)
            {
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    if (Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter2D", b);
                        b.gameObject.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        // Finds a script's method by name; what it throws is logged and the frame goes on.
        internal static void Call(MonoBehaviour script, string methodName, object argument)
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        F
    }

    // The host sets the axes and the keys held for each frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        public static float GetAxisRaw(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldBefore.Contains(key);
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index)
        {
            SceneManager.LoadScene(index);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // What the host registered to build each build index, and the index now loaded.
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int loadedIndex = -1;
        internal static int pending = -1;

        // The scene's objects go and the new scene is built after the current frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }
    }
}
