// The host example: the Unity player's part, and no more. It points the engine stand-in at the
// repository's data, loads the first scene (or --scene NAME), feeds Input from an input script and
// runs frames at a fixed step until the game quits or --frames N is reached.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class Program
    {
        public const string FirstScene = "MainData";

        public static int Main(string[] args)
        {
            var scene = FirstScene;
            var frames = 3600;
            string inputFile = null;
            for (var i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--scene": scene = args[++i]; break;
                    case "--frames": frames = int.Parse(args[++i]); break;
                    case "--input": inputFile = args[++i]; break;
                    default:
                        Console.Error.WriteLine("usage: host [--scene NAME] [--frames N] [--input FILE]");
                        return 2;
                }
            }

            var input = inputFile == null ? new List<InputEvent>() : InputEvent.Read(File.ReadAllLines(inputFile));
            Start(scene);
            Run(frames, input);
            Console.WriteLine("stopped after " + Player.FrameCount + " frames" + (Player.QuitRequested ? " (quit)" : ""));
            Close();
            return 0;
        }

        /// <summary>
        /// Resets the engine, registers the scene table and loads the scene, or leads a run to it,
        /// printing scene changes.
        /// </summary>
        public static void Start(string scene)
        {
            Player.Reset();
            IgnoreLayerCollisions();
            Player.SceneLoaded += name => Console.WriteLine("scene loaded: " + name);
            Player.SceneUnloaded += name => Console.WriteLine("scene unloaded: " + name);
            SceneTable.Register();
            if (!Runs.Lead(scene)) Player.LoadScene(scene);
        }

        /// <summary>
        /// The engine project's layer collision matrix: a dashing ship meets none of the other side's ships
        /// and shots, and the drops, which stay on the Default layer, meet only the player's ship.
        /// </summary>
        private static void IgnoreLayerCollisions()
        {
            Ignore("PlayerDash", "Enemies", "EnemyDash", "DronesEnemy", "EnemyProjectiles");
            Ignore("EnemyDash", "Player", "Drones", "PlayerProjectiles");
            for (var layer = 0; layer < 32; layer++)
            {
                if (layer != LayerMask.NameToLayer("Player") && layer != LayerMask.NameToLayer("PlayerDash"))
                    Physics2D.IgnoreLayerCollision(0, layer);
            }
        }

        private static void Ignore(string layer, params string[] others)
        {
            foreach (var other in others) Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer(layer), LayerMask.NameToLayer(other));
        }

        /// <summary>Closes the player's window: the game gets its quit message, as when the player closes it.</summary>
        public static void Close()
        {
            if (Player.QuitRequested) return;
            Application.Quit();
            Player.Step();
        }

        /// <summary>Runs frames, applying each input event at the start of its frame.</summary>
        public static void Run(int frames, IList<InputEvent> input)
        {
            var next = 0;
            for (var frame = 1; frame <= frames && !Player.QuitRequested; frame++)
            {
                for (; next < input.Count && input[next].Frame <= frame; next++)
                    input[next].Apply();
                Player.Step();
            }
        }
    }

    /// <summary>
    /// One line of an input script: <c>frame name down|up</c>, name a KeyCode or a button;
    /// <c>frame name VALUE</c> sets the axis name (a pad's <c>Axis 7</c>) to a number;
    /// <c>frame name connect|disconnect</c> plugs in or pulls out the game pad of that name.
    /// A name may hold spaces.
    /// </summary>
    public class InputEvent
    {
        public int Frame;
        public string Name;
        public bool Down;
        /// <summary>connect, disconnect or an axis value; null for a key or button.</summary>
        public string State;

        public static List<InputEvent> Read(IEnumerable<string> lines)
        {
            var events = new List<InputEvent>();
            foreach (var raw in lines)
            {
                var line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                var state = parts[parts.Length - 1];
                float value;
                if (parts.Length < 3 || !new[] { "down", "up", "connect", "disconnect" }.Contains(state) && !float.TryParse(state, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    throw new FormatException("input line is not 'frame name down|up|connect|disconnect|VALUE': " + line);
                var key = state == "down" || state == "up";
                events.Add(new InputEvent { Frame = int.Parse(parts[0]), Name = string.Join(" ", parts, 1, parts.Length - 2), Down = state == "down", State = key ? null : state });
            }
            return events.OrderBy(e => e.Frame).ToList();
        }

        public void Apply()
        {
            KeyCode key;
            if (State == "connect" || State == "disconnect")
                Player.SetJoystick(Name, State == "connect");
            else if (State != null)
                Player.SetAxis(Name, float.Parse(State, CultureInfo.InvariantCulture));
            else if (Enum.TryParse(Name, out key))
                Player.SetKey(key, Down);
            else
                Player.SetButton(Name, Down);
        }
    }
}
