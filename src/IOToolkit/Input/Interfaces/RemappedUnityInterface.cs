/*
 * Holds three name-to-keys tables: one for button actions, and for each axis one for the keys on
 * its positive side and one for the keys on its negative side. Map and MapAxis add keys, while
 * SetMapping replaces a whole list from key names. Each of them raises PropertyChanged with the
 * changed action or axis name. The read methods poll UnityEngine.Input.GetKey over these lists on
 * every call, so no input state is kept between frames.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityInput = UnityEngine.Input;

namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// The keyboard. Button actions are lists of keys; an axis is a list of keys pushing it to +1
    /// and a list pushing it to -1. The direction actions Up, Down, Right and Left are the two
    /// sides of the Vertical and Horizontal axes, so remapping one moves the axis too.
    /// </summary>
    public class RemappedUnityInterface : IInputInterface {
        /// <summary>
        /// Maps a direction action's name to its axis name and side; true means the positive side.
        /// </summary>
        private static readonly Dictionary<string, KeyValuePair<string, bool>> AxisSides =
            new Dictionary<string, KeyValuePair<string, bool>> {
                {"Up", new KeyValuePair<string, bool>("Vertical", true)},
                {"Down", new KeyValuePair<string, bool>("Vertical", false)},
                {"Right", new KeyValuePair<string, bool>("Horizontal", true)},
                {"Left", new KeyValuePair<string, bool>("Horizontal", false)}
            };

        private readonly Dictionary<string, List<KeyCode>> _buttons = new Dictionary<string, List<KeyCode>>();
        private readonly Dictionary<string, List<KeyCode>> _positive = new Dictionary<string, List<KeyCode>>();
        private readonly Dictionary<string, List<KeyCode>> _negative = new Dictionary<string, List<KeyCode>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsJoystick {
            get { return false; }
        }

        public IEnumerable<string> Actions {
            // Lists only button actions with at least one key; axes and emptied actions are left
            // out, and the result is a snapshot.
            get { return _buttons.Where(b => b.Value.Count > 0).Select(b => b.Key).ToList(); }
        }

        public RemappedUnityInterface MapAxis(string axis, KeyCode positive, KeyCode negative) {
            AddKey(_positive, axis, positive);
            AddKey(_negative, axis, negative);
            RaisePropertyChanged(axis);
            return this;
        }

        public RemappedUnityInterface Map(string action, KeyCode key) {
            AddKey(_buttons, action, key);
            RaisePropertyChanged(action);
            return this;
        }

        public IEnumerable<string> GetMapping(string action) {
            List<KeyCode> keys;
            // A button list wins. Otherwise an axis reports only its positive keys, and an unknown
            // name gives an empty list.
            if (_buttons.TryGetValue(action, out keys) || _positive.TryGetValue(action, out keys)) {
                return keys.Select(k => k.ToString()).ToList();
            }
            return new List<string>();
        }

        public void SetMapping(string action, IEnumerable<string> keys) {
            // Enum.Parse throws ArgumentException for a name that is not a KeyCode member, before
            // any table changes; Distinct drops repeated names.
            var codes = keys.Select(k => (KeyCode) Enum.Parse(typeof(KeyCode), k)).Distinct().ToList();
            _buttons[action] = codes;
            KeyValuePair<string, bool> side;
            // A direction also replaces its axis side with a copy, so the two lists are never one
            // object. E.g. SetMapping("Left", ["A"]) sets the Left button and the negative side of
            // Horizontal to [A], then raises Horizontal and Left.
            if (AxisSides.TryGetValue(action, out side)) {
                (side.Value ? _positive : _negative)[side.Key] = new List<KeyCode>(codes);
                RaisePropertyChanged(side.Key);
            }
            RaisePropertyChanged(action);
        }

        /// <summary>
        /// Keyboard keys only; mouse and joystick buttons belong to other devices.
        /// </summary>
        public string GetKeyName(KeyCode code) {
            var name = code.ToString();
            if (code == KeyCode.None || name.StartsWith("Mouse") || name.StartsWith("Joystick")) {
                return null;
            }
            return name;
        }

        public bool GetButton(string action) {
            List<KeyCode> keys;
            // An action with a button list is read from that list. Otherwise it counts as pressed
            // while its axis is off zero, so holding both sides of an axis reads as not pressed.
            if (_buttons.TryGetValue(action, out keys)) {
                return keys.Any(UnityInput.GetKey);
            }
            return GetAxisRaw(action) != 0f;
        }

        /// <summary>
        /// +1 while a positive key is held, -1 while a negative one is, 0 for both or neither.
        /// </summary>
        public float GetAxisRaw(string action) {
            List<KeyCode> keys;
            // A name that is only a button, and not an axis, reads as 1 or 0.
            if (!_positive.ContainsKey(action) && _buttons.TryGetValue(action, out keys)) {
                return keys.Any(UnityInput.GetKey) ? 1f : 0f;
            }
            var value = 0f;
            if (_positive.TryGetValue(action, out keys) && keys.Any(UnityInput.GetKey)) {
                value += 1f;
            }
            if (_negative.TryGetValue(action, out keys) && keys.Any(UnityInput.GetKey)) {
                value -= 1f;
            }
            return value;
        }

        public bool HasInput() {
            // True while any key from any button or axis list is held.
            return _buttons.Values.Concat(_positive.Values).Concat(_negative.Values)
                .Any(keys => keys.Any(UnityInput.GetKey));
        }

        /// <summary>
        /// Creates the list on first use and ignores a key already present, so repeating Map or
        /// MapAxis leaves one entry.
        /// </summary>
        private static void AddKey(Dictionary<string, List<KeyCode>> map, string name, KeyCode key) {
            List<KeyCode> keys;
            if (!map.TryGetValue(name, out keys)) {
                keys = new List<KeyCode>();
                map.Add(name, keys);
            }
            if (!keys.Contains(key)) {
                keys.Add(key);
            }
        }

        private void RaisePropertyChanged(string name) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
