using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input {
    /// <summary>
    /// Binds a pressed key to an action on a device. A key belongs to one action per action group: when the key already serves another action of the same group, that action
    /// takes the bound action's old first key in its place, so no action is left without a key.
    /// Actions of other groups keep sharing the key.
    /// </summary>
    public class InputRemapController {
        /// <summary>
        /// Returns false when the key is not one of the device's keys.
        /// </summary>
        public bool Bind(string action, KeyCode key, InputInterfaceDescriptor descriptor) {
            var input = descriptor.Interface;
            var newKey = input.GetKeyName(key);
            if (newKey == null) {
                return false;
            }
            var oldFirst = input.GetMapping(action).FirstOrDefault();
            var group = InputController.GetActionGroup(action);

            foreach (var other in input.Actions.ToList()) {
                if (other == action || InputController.GetActionGroup(other) != group) {
                    continue;
                }
                var keys = input.GetMapping(other).ToList();
                var index = keys.IndexOf(newKey);
                if (index < 0) {
                    continue;
                }
                if (oldFirst != null && oldFirst != newKey && !keys.Contains(oldFirst)) {
                    keys[index] = oldFirst;
                } else {
                    keys.RemoveAt(index);
                }
                input.SetMapping(other, keys);
            }

            input.SetMapping(action, new[] {newKey});
            return true;
        }

        /// <summary>
        /// Puts the device's default keys back unless they already are.
        /// </summary>
        public void ResetToDefault(InputInterfaceDescriptor descriptor) {
            if (descriptor.IsRemapped) {
                descriptor.SetDefault();
            }
        }
    }
}
