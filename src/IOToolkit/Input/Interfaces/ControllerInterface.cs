using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using UnityEngine;
using UnityInput = UnityEngine.Input;

namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// A game pad whose keys are named by TKey. Each key is either a joystick button or an
    /// engine axis ("Axis 1" is the left stick's X); subclasses say which. Map binds keys to
    /// actions; one key may serve several actions.
    /// </summary>
    public abstract class ControllerInterface<TKey> : IInputInterface where TKey : struct {
        /// <summary>
        /// An axis read as a button counts as pressed beyond this deflection.
        /// </summary>
        private const float AxisButtonThreshold = 0.5f;

        private readonly Dictionary<TKey, KeyCode> _buttons = new Dictionary<TKey, KeyCode>();
        private readonly Dictionary<TKey, string> _axes = new Dictionary<TKey, string>();
        private readonly Dictionary<string, List<TKey>> _mapping = new Dictionary<string, List<TKey>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsJoystick {
            get { return true; }
        }

        public IEnumerable<string> Actions {
            get { return _mapping.Where(m => m.Value.Count > 0).Select(m => m.Key).ToList(); }
        }

        protected void DefineButton(TKey key, int buttonNumber) {
            _buttons[key] = (KeyCode) Enum.Parse(typeof(KeyCode), "JoystickButton" + buttonNumber);
        }

        protected void DefineAxis(TKey key, string axisName) {
            _axes[key] = axisName;
        }

        public void Map(TKey key, string action) {
            List<TKey> keys;
            if (!_mapping.TryGetValue(action, out keys)) {
                keys = new List<TKey>();
                _mapping.Add(action, keys);
            }
            if (!keys.Contains(key)) {
                keys.Add(key);
            }
            RaisePropertyChanged(action);
        }

        public IEnumerable<string> GetMapping(string action) {
            List<TKey> keys;
            return _mapping.TryGetValue(action, out keys)
                ? keys.Select(k => k.ToString()).ToList()
                : new List<string>();
        }

        public void SetMapping(string action, IEnumerable<string> keys) {
            _mapping[action] = keys.Select(k => (TKey) Enum.Parse(typeof(TKey), k)).Distinct().ToList();
            RaisePropertyChanged(action);
        }

        /// <summary>
        /// Only buttons can be bound by pressing them; the code may name any joystick
        /// ("Joystick2Button1" is button 1).
        /// </summary>
        public string GetKeyName(KeyCode code) {
            var name = code.ToString();
            if (!name.StartsWith("Joystick") || !name.Contains("Button")) {
                return null;
            }
            var number = name.Substring(name.IndexOf("Button", StringComparison.Ordinal) + "Button".Length);
            foreach (var button in _buttons) {
                if (button.Value.ToString() == "JoystickButton" + number) {
                    return button.Key.ToString();
                }
            }
            return null;
        }

        public bool GetButton(string action) {
            List<TKey> keys;
            return _mapping.TryGetValue(action, out keys) && keys.Any(IsPressed);
        }

        /// <summary>
        /// The mapped axis with the largest deflection; a mapped button gives 1 while held.
        /// </summary>
        public float GetAxisRaw(string action) {
            List<TKey> keys;
            if (!_mapping.TryGetValue(action, out keys)) {
                return 0;
            }
            var value = 0f;
            foreach (var key in keys) {
                var v = ReadKey(key);
                if (Mathf.Abs(v) > Mathf.Abs(value)) {
                    value = v;
                }
            }
            return value;
        }

        public bool HasInput() {
            return _buttons.Keys.Any(IsPressed) || _axes.Keys.Any(k => Mathf.Abs(ReadKey(k)) >= AxisButtonThreshold);
        }

        private bool IsPressed(TKey key) {
            return Mathf.Abs(ReadKey(key)) >= AxisButtonThreshold;
        }

        private float ReadKey(TKey key) {
            KeyCode code;
            if (_buttons.TryGetValue(key, out code)) {
                return UnityInput.GetKey(code) ? 1f : 0f;
            }
            string axis;
            if (_axes.TryGetValue(key, out axis)) {
                return UnityInput.GetAxis(axis);
            }
            return 0f;
        }

        private void RaisePropertyChanged(string action) {
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(action));
            }
        }
    }
}
