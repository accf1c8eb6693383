using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input {
    /// <summary>
    /// Answers the game's actions (Horizontal, Vertical, FireProjectile, Submit, ...) from the
    /// keyboard and every connected controller together. The device last used is the active one,
    /// whose keys the prompts show. While disabled every action reads as released.
    /// </summary>
    public static class InputController {
        /// <summary>
        /// Stick deflections below this read as centred.
        /// </summary>
        private const float JoystickDeadZone = 0.2f;

        private static readonly List<InputInterfaceDescriptor> Connected = new List<InputInterfaceDescriptor>();
        private static RemappedUnityInterfaceDescriptor _default;
        private static Dictionary<string, int> _actionGroups = new Dictionary<string, int>();
        private static InputInterfaceDescriptor _active;
        private static int _lastActiveCheckFrame = -1;
        private static bool _enabled = true;

        public static InputInterfaceDescriptor ActiveInterfaceDescriptor {
            get {
                UpdateActive();
                return _active;
            }
        }

        /// <summary>
        /// Sets the keyboard descriptor, with the keys the player saved, and the action groups:
        /// keys may be shared only between actions of different groups.
        /// </summary>
        public static void SetDefaultInterface(RemappedUnityInterfaceDescriptor descriptor, Dictionary<string, int> actionGroups) {
            if (_active == null || _active == _default) {
                _active = descriptor;
            }
            _default = descriptor;
            _actionGroups = new Dictionary<string, int>(actionGroups);
        }

        /// <summary>
        /// The action's group; actions not named by SetDefaultInterface (the directions) are in
        /// group 0 with the gameplay actions.
        /// </summary>
        public static int GetActionGroup(string action) {
            int group;
            return _actionGroups.TryGetValue(action, out group) ? group : 0;
        }

        public static void Connect(InputInterfaceDescriptor descriptor) {
            if (!Connected.Contains(descriptor)) {
                Connected.Add(descriptor);
            }
            _active = descriptor;
        }

        public static void Disconnect(InputInterfaceDescriptor descriptor) {
            Connected.Remove(descriptor);
            if (_active == descriptor) {
                _active = Connected.Count > 0 ? Connected[Connected.Count - 1] : _default;
            }
        }

        public static void Enable() {
            _enabled = true;
        }

        public static void Disable() {
            _enabled = false;
        }

        public static bool GetButton(string action) {
            return _enabled && Descriptors().Any(d => d.Interface.GetButton(action));
        }

        public static float GetAxis(string action) {
            bool isJoystick;
            return GetAxisRawAndType(action, out isJoystick);
        }

        /// <summary>
        /// The largest deflection over all devices (-1..1) and whether it came from a joystick.
        /// </summary>
        public static float GetAxisRawAndType(string action, out bool isJoystick) {
            isJoystick = false;
            if (!_enabled) {
                return 0f;
            }
            var value = 0f;
            foreach (var descriptor in Descriptors()) {
                var input = descriptor.Interface;
                var v = input.GetAxisRaw(action);
                if (input.IsJoystick && Mathf.Abs(v) < JoystickDeadZone) {
                    v = 0f;
                }
                if (Mathf.Abs(v) > Mathf.Abs(value)) {
                    value = v;
                    isJoystick = input.IsJoystick;
                }
            }
            return value;
        }

        private static IEnumerable<InputInterfaceDescriptor> Descriptors() {
            if (_default != null) {
                yield return _default;
            }
            foreach (var descriptor in Connected) {
                yield return descriptor;
            }
        }

        /// <summary>
        /// Once a frame: while the active device is idle, the first other device in use takes over.
        /// </summary>
        private static void UpdateActive() {
            if (_lastActiveCheckFrame == Time.frameCount) {
                return;
            }
            _lastActiveCheckFrame = Time.frameCount;
            if (_active != null && _active.Interface.HasInput()) {
                return;
            }
            foreach (var descriptor in Descriptors()) {
                if (descriptor != _active && descriptor.Interface.HasInput()) {
                    _active = descriptor;
                    return;
                }
            }
        }
    }
}
