// Stand-in for the Unity engine (UnityEngine.Input): a plain headless replacement, not the engine.
// The host sets keys, buttons and axes through UnityEngine.Headless.Player; a frame sees their edges.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>();
        private static readonly HashSet<string> heldLastFrame = new HashSet<string>();
        private static readonly HashSet<string> heldThisFrame = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly List<string> joysticks = new List<string>();

        // Unity's default Input Manager: the keys that also press a named button.
        private static readonly Dictionary<string, KeyCode[]> buttonKeys = new Dictionary<string, KeyCode[]>
        {
            { "Submit", new[] { KeyCode.Return, KeyCode.Space, KeyCode.JoystickButton0 } }
        };

        public static bool anyKey
        {
            get { return heldThisFrame.Count > 0; }
        }

        public static bool anyKeyDown
        {
            get { return heldThisFrame.Any(k => !heldLastFrame.Contains(k)); }
        }

        public static bool GetKey(KeyCode key)
        {
            return heldThisFrame.Contains(Key(key));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Down(Key(key));
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Up(Key(key));
        }

        public static bool GetButtonDown(string buttonName)
        {
            // An unknown button name gives false; Unity throws ArgumentException for a button not
            // set up in the Input Manager.
            return Down(Button(buttonName));
        }

        public static float GetAxis(string axisName)
        {
            float value;
            // An unset axis reads 0 and a set value applies at once; Unity throws for an axis not
            // in the Input Manager and smooths keyboard axes over time.
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        // The names of the connected game pads, in the order the host connected them.
        public static string[] GetJoystickNames()
        {
            return joysticks.ToArray();
        }

        private static bool Down(string id)
        {
            return heldThisFrame.Contains(id) && !heldLastFrame.Contains(id);
        }

        private static bool Up(string id)
        {
            return !heldThisFrame.Contains(id) && heldLastFrame.Contains(id);
        }

        private static string Key(KeyCode key)
        {
            return "key:" + key;
        }

        private static string Button(string name)
        {
            return "button:" + name;
        }

        internal static void SetKey(KeyCode key, bool down)
        {
            Set(Key(key), down);
        }

        internal static void SetButton(string name, bool down)
        {
            Set(Button(name), down);
        }

        internal static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        internal static void SetJoystick(string name, bool connected)
        {
            // A disconnected pad is removed, moving later names forward; Unity keeps an empty
            // string in its place.
            if (!connected) joysticks.Remove(name);
            else if (!joysticks.Contains(name)) joysticks.Add(name);
        }

        private static void Set(string id, bool down)
        {
            if (down) held.Add(id);
            else held.Remove(id);
        }

        // Called at the start of each frame: what the host holds now becomes this frame's state.
        internal static void BeginFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(heldThisFrame);
            heldThisFrame.Clear();
            heldThisFrame.UnionWith(held);
            foreach (var pair in buttonKeys)
            {
                if (pair.Value.Any(k => heldThisFrame.Contains(Key(k)))) heldThisFrame.Add(Button(pair.Key));
            }
        }

        internal static void Reset()
        {
            held.Clear();
            heldLastFrame.Clear();
            heldThisFrame.Clear();
            axes.Clear();
            joysticks.Clear();
        }
    }
}
