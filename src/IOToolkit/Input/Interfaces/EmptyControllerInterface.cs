using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// A device whose keys the game does not read itself (a Steam controller, mapped by Steam):
    /// nothing to remap. Its only "key" for an action is the action itself, which is what its
    /// prompts show.
    /// </summary>
    public class EmptyControllerInterface : IInputInterface {
        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable<string> Actions {
            get { return new string[0]; }
        }

        public bool IsJoystick {
            get { return true; }
        }

        public IEnumerable<string> GetMapping(string action) {
            return new[] {action};
        }

        public void SetMapping(string action, IEnumerable<string> keys) {
        }

        public string GetKeyName(KeyCode code) {
            return null;
        }

        public bool GetButton(string action) {
            return false;
        }

        public float GetAxisRaw(string action) {
            return 0f;
        }

        public bool HasInput() {
            return false;
        }
    }
}
