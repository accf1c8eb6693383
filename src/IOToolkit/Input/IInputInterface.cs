using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;

namespace Assets.Scripts.IOToolkit.Input {
    /// <summary>
    /// One input device's mapping from the game's actions to its keys. Raises PropertyChanged
    /// with the action name when a mapping changes, so key prompts can redraw.
    /// </summary>
    public interface IInputInterface : INotifyPropertyChanged {
        /// <summary>
        /// Names of the keys mapped to the action, first key first; empty when none is.
        /// </summary>
        IEnumerable<string> GetMapping(string action);

        /// <summary>
        /// Replaces the keys of a button action.
        /// </summary>
        void SetMapping(string action, IEnumerable<string> keys);

        /// <summary>
        /// The button actions that have keys mapped.
        /// </summary>
        IEnumerable<string> Actions { get; }

        /// <summary>
        /// The key name this interface uses for a pressed key code, or null when the code is none
        /// of its keys.
        /// </summary>
        string GetKeyName(KeyCode code);

        bool GetButton(string action);

        /// <summary>
        /// -1..1; a button action gives 1 while held.
        /// </summary>
        float GetAxisRaw(string action);

        bool IsJoystick { get; }

        /// <summary>
        /// True while any key of this interface is held or any axis is off centre.
        /// </summary>
        bool HasInput();
    }
}
