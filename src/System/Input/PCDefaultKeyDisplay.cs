/*
 * Keyboard display that serves any RemappedUnityInterface: instead of picking a named child, it
 * writes the key name into a single label and shows that label's parent.
 */
using System;
using Assets.Scripts.IOToolkit.Input.Interfaces;
using UnityEngine.UI;

namespace Assets.Scripts.System.Input {
    public class PCDefaultKeyDisplay : InputKeyDisplay {

        public Text Key;

        public override Type InputType {
            get { return typeof (RemappedUnityInterface); }
        }

        public override void SetKey(string key) {
            SetAllChildrenNotActive();
            Key.text = key;
            Key.transform.parent.gameObject.SetActive(true);
        }
    }
}
