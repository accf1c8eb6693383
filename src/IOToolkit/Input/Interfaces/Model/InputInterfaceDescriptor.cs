using System;

namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Describes one family of input devices: which connected controller names belong to it and
    /// how its default interface is made. The interface is made on first use and kept, so
    /// remapped keys last until SetDefault.
    /// </summary>
    public abstract class InputInterfaceDescriptor {
        private IInputInterface _interface;

        public Func<IInputInterface> Factory { get; set; }

        public IInputInterface Interface {
            get {
                if (_interface == null) {
                    SetDefault();
                }
                return _interface;
            }
        }

        /// <summary>
        /// Whether a key was remapped since the default interface was made.
        /// </summary>
        public bool IsRemapped { get; private set; }

        public virtual bool IsGameController {
            get { return true; }
        }

        /// <summary>
        /// Puts the default interface back, dropping every remapped key.
        /// </summary>
        public void SetDefault() {
            _interface = CreateDefault();
            IsRemapped = false;
            _interface.PropertyChanged += (s, e) => IsRemapped = true;
        }

        /// <summary>
        /// Whether a controller reported under this name belongs to this family.
        /// </summary>
        public abstract bool Matches(string controllerName);

        /// <summary>
        /// Whether a pressed key (a KeyCode name) can be bound on this device.
        /// </summary>
        public virtual bool IsValidKey(string key) {
            UnityEngine.KeyCode code;
            return Enum.TryParse(key, out code) && Interface.GetKeyName(code) != null;
        }

        protected virtual IInputInterface CreateDefault() {
            return Factory != null ? Factory() : new EmptyControllerInterface();
        }

        protected static bool NameContains(string controllerName, params string[] parts) {
            var name = controllerName.ToLowerInvariant();
            foreach (var part in parts) {
                if (name.Contains(part)) {
                    return true;
                }
            }
            return false;
        }
    }
}
