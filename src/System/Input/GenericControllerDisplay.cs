/*
 * Shows generic-controller buttons: a key such as "B6" is written into one shared text label,
 * while any other key (for example "Move") falls back to the base lookup of a child named after
 * the key.
 */
using System;
using UnityEngine.UI;

namespace Assets.Scripts.System.Input {
    public class GenericControllerDisplay : InputKeyDisplay {
        public override Type InputType {
            get { return typeof (GenericControllerDefaultInterface); }
        }
        
        public Text Button;

        public override void SetKey(string key) {
            SetAllChildrenNotActive();
            if (key.StartsWith("B")) {
                // The label's parent is re-shown explicitly because SetAllChildrenNotActive has
                // just hidden every child.
                Button.gameObject.transform.parent.gameObject.SetActive(true);
                Button.text = key;
            } else {
                base.SetKey(key);
            }
        }
    }
}
