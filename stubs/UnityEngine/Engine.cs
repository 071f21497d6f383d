// Stand-in for the Unity engine (not Unity itself): the frame loop that calls the scripts, the clock,
// Input as the host sets it, and PlayerPrefs kept in a file in the working directory.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Engine
    {
        static double clock;
        static double physicsClock;
        static List<(double at, System.Action action)> timers = new List<(double, System.Action)>();

        internal static void Later(float delay, System.Action action)
        {
            timers.Add((clock + delay, action));
        }

        // One frame of dt: Start for new behaviours, FixedUpdate and a physics step for each fixedDeltaTime
        // that is due, Update, the Invoke calls and Destroys that are due, then this frame's presses end.
        public static void Frame(float dt)
        {
            clock += dt;
            Each("Start");
            Time.deltaTime = Time.fixedDeltaTime;
            for (; physicsClock + Time.fixedDeltaTime <= clock + 0.0001; physicsClock += Time.fixedDeltaTime)
            {
                Each("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt;
            Each("Update");
            for (int i = 0; i < timers.Count; i++)
            {
                if (timers[i].at <= clock + 0.0001)
                {
                    System.Action action = timers[i].action;
                    timers.RemoveAt(i--);
                    action();
                }
            }
            Input.EndFrame();
        }

        // Start goes to the behaviours not started yet, every other call to the started ones.
        static void Each(string method)
        {
            foreach (GameObject g in GameObject.live.ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour behaviour && g.active && behaviour.started != (method == "Start"))
                    {
                        behaviour.started = true;
                        behaviour.Call(method);
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> pressed = new HashSet<string>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static void SetButton(string buttonName, bool down)
        {
            if (!down)
            {
                held.Remove(buttonName);
            }
            else if (held.Add(buttonName))
            {
                pressed.Add(buttonName);
            }
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// A button never set reads false here, and an axis never set reads 0, where Unity throws
        /// for names missing from its input settings.
        /// </summary>
        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        internal static void EndFrame()
        {
            pressed.Clear();
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Only integers are kept, as tab-separated lines in this file in the working directory,
        /// not where Unity stores its prefs.
        /// </summary>
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
                {
                    string[] pair = line.Split('\t');
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
            return values;
        }

        public static int GetInt(string key) => Values().TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in Values())
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(file);
        }
    }
}
