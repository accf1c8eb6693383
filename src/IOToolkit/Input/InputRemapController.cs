using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.IOToolkit.Input.Interfaces.Model;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input {
    /// <summary>
    /// Binds a pressed key to an action on a device and keeps the device's keys in the player's
    /// data, so they come back on the next start (Restore). A key belongs to one action per
    /// action group: when the key already serves another action of the same group, that action
    /// takes the bound action's old first key in its place, so no action is left without a key.
    /// Actions of other groups keep sharing the key.
    /// </summary>
    public class InputRemapController {
        private const string FileName = "keybindings.json";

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

            var saved = Load();
            saved[Name(descriptor)] = input.Actions.ToDictionary(a => a, a => input.GetMapping(a).ToList());
            Save(saved);
            return true;
        }

        /// <summary>
        /// Puts the device's default keys back unless they already are, and forgets its saved keys.
        /// </summary>
        public void ResetToDefault(InputInterfaceDescriptor descriptor) {
            if (descriptor.IsRemapped) {
                descriptor.SetDefault();
            }
            var saved = Load();
            if (saved.Remove(Name(descriptor))) {
                Save(saved);
            }
        }

        /// <summary>
        /// Gives the device the keys saved for it, if any.
        /// </summary>
        public static void Restore(InputInterfaceDescriptor descriptor) {
            Dictionary<string, List<string>> actions;
            if (!Load().TryGetValue(Name(descriptor), out actions)) {
                return;
            }
            var input = descriptor.Interface;
            foreach (var action in actions) {
                input.SetMapping(action.Key, action.Value);
            }
        }

        private static string Name(InputInterfaceDescriptor descriptor) {
            return descriptor.GetType().Name;
        }

        private static string FilePath {
            get { return Path.Combine(Application.persistentDataPath, FileName); }
        }

        private static Dictionary<string, Dictionary<string, List<string>>> Load() {
            if (!File.Exists(FilePath)) {
                return new Dictionary<string, Dictionary<string, List<string>>>();
            }
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, List<string>>>>(File.ReadAllText(FilePath))
                ?? new Dictionary<string, Dictionary<string, List<string>>>();
        }

        private static void Save(Dictionary<string, Dictionary<string, List<string>>> saved) {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(saved, Formatting.Indented));
        }
    }
}
