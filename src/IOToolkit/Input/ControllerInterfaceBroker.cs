using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input {
    /// <summary>
    /// Watches the controllers the engine reports and connects to InputController, for each, the
    /// first registered descriptor that claims its name, or the generic one. It lives across
    /// scenes, so one placed in the first scene serves the whole game.
    /// </summary>
    public abstract class ControllerInterfaceBroker : MonoBehaviour {
        /// <summary>
        /// Seconds between two looks at the connected controllers.
        /// </summary>
        private const float PollInterval = 5f;

        private readonly List<InputInterfaceDescriptor> _descriptors = new List<InputInterfaceDescriptor>();
        private readonly Dictionary<string, InputInterfaceDescriptor> _connected = new Dictionary<string, InputInterfaceDescriptor>();
        private GenericInterfaceDescriptor _generic;
        private float _nextPoll;

        protected void RegisterInterfaces(InputInterfaceDescriptor[] descriptors) {
            _descriptors.AddRange(descriptors);
        }

        protected void RegisterGenericInterface(GenericInterfaceDescriptor descriptor) {
            _generic = descriptor;
        }

        protected virtual void Start() {
            DontDestroyOnLoad(gameObject);
            RefreshControllers();
        }

        protected virtual void Update() {
            if (Time.unscaledTime < _nextPoll) {
                return;
            }
            RefreshControllers();
        }

        /// <summary>
        /// Called once for each controller when it connects.
        /// </summary>
        protected virtual void InterfaceConnected(string controllerName, IInputInterface input) {
        }

        /// <summary>
        /// Names of the connected controllers: the engine's joysticks (an empty name is a slot whose
        /// pad was pulled out); subclasses add the controllers they find themselves.
        /// </summary>
        protected virtual List<string> GetConnectedControllers() {
            return UnityEngine.Input.GetJoystickNames().Where(n => !string.IsNullOrEmpty(n)).ToList();
        }

        private void RefreshControllers() {
            _nextPoll = Time.unscaledTime + PollInterval;
            var names = GetConnectedControllers();

            foreach (var gone in _connected.Keys.Where(n => !names.Contains(n)).ToList()) {
                var descriptor = _connected[gone];
                _connected.Remove(gone);
                if (!_connected.ContainsValue(descriptor)) {
                    InputController.Disconnect(descriptor);
                }
            }

            foreach (var name in names.Where(n => !_connected.ContainsKey(n)).Distinct().ToList()) {
                var descriptor = _descriptors.FirstOrDefault(d => d.Matches(name))
                    ?? (_generic != null && _generic.Matches(name) ? _generic : null);
                if (descriptor == null) {
                    continue;
                }
                _connected.Add(name, descriptor);
                InputController.Connect(descriptor);
                InterfaceConnected(name, descriptor.Interface);
            }
        }
    }
}
