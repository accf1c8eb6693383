/*
 * Shows the glyph for one configured GameKey on whichever display matches the active input
 * interface. Update redraws only when Key or the active interface changes: it hides the previous
 * display, records the new key and interface, and shows the new display. When the interface
 * changes, a Binder callback is registered that re-shows the last key.
 */
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel.Binding;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces;
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.System.Input {
    public class InputKeyDisplayController : ViewBase {
        public GameKey Key;
        /// <summary>
        /// Filled in Start, including inactive children, and each one is deactivated.
        /// </summary>
        private InputKeyDisplay[] _components;
        private IInputInterface _lastInputInterface;
        private DataBinding _lastBinding;
        private GameKey _lastKey;

        protected override void Start() {
            base.Start();
            GetAndInitComponents();
        }

        private void GetAndInitComponents() {
            _components = GetComponentsInChildren<InputKeyDisplay>(true);
            foreach (var inputKeyDisplay in _components) {
                inputKeyDisplay.gameObject.SetActive(false);
            }
        }

        void Update() {
            // && binds tighter than ||, so this returns when Key is None, or when both the key and
            // the interface are unchanged.
            if (Key == GameKey.None || _lastKey == Key && _lastInputInterface == InputController.ActiveInterfaceDescriptor.Interface) {
                return;
            }
            if (_lastInputInterface != InputController.ActiveInterfaceDescriptor.Interface) {
                if (_lastBinding != null) {
                    Binder.Unbind(_lastBinding);
                }
                Binder.Bind<IInputInterface>(
                    InputController.ActiveInterfaceDescriptor.Interface,
                    i => SetInterfaceButton(true, _lastInputInterface, _lastKey),
                    false);
            }
            // Hides the display for the previous interface before the fields move on; skipped
            // while nothing has been shown yet.
            if (_lastKey != GameKey.None) {
                SetInterfaceButton(false, _lastInputInterface, _lastKey);
            }
            _lastKey = Key;
            _lastInputInterface = InputController.ActiveInterfaceDescriptor.Interface;  
            
            SetInterfaceButton(true, _lastInputInterface, _lastKey);
        }

        /// <summary>
        /// Activates or hides the display matching the interface. When showing, controllers leave
        /// Up/Down/Left/Right unset (the display stays active), Move shows the literal "Move", and
        /// any other key shows the first name GetMapping returns for it.
        /// </summary>
        private void SetInterfaceButton(bool active, IInputInterface input, GameKey key) {
            var display = GetDisplay(input);
            if (display == null) {
                return;
            }
            display.gameObject.SetActive(active);
            if (!active) {
                return;
            }
            //  only displaying arrows on keyboard, removes arrow duplicates
            if (!(input is RemappedUnityInterface)) {
                if (key == GameKey.Up || key == GameKey.Down || key == GameKey.Left || key ==  GameKey.Right) {
                    return;
                }
            }
            if (key != GameKey.Move) {
                display.SetKey(input.GetMapping(key.ToString()).First());
            } else {
                display.SetKey(GameKey.Move.ToString());
            }
        }

        /// <summary>
        /// Returns null when no display matches; a display matches on the exact type or a base
        /// type, so UnityControllerDefaultInterface matches PCDefaultKeyDisplay through
        /// RemappedUnityInterface.
        /// </summary>
        private InputKeyDisplay GetDisplay(IInputInterface input) {
            if (_components.Length == 0) {
                GetAndInitComponents();
            }
            return _components.FirstOrDefault(c => 
                input.GetType() == c.InputType || input.GetType().IsSubclassOf(c.InputType));
        }
    }
}
