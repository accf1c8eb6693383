/*
 * Debug aid that, on each frame, walks every KeyCode value and logs each one that is currently
 * held down.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.System.Input.Remap {
    public class InputDetectorBehaviour: MonoBehaviour {
        void Update() {
            foreach (KeyCode code in Enum.GetValues(typeof(KeyCode))) {
                if (UnityEngine.Input.GetKey(code)) {
                    Debug.Log(code);
                }
            }
        }
    }
}
