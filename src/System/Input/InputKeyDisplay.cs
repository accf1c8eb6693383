/*
 * Base class for views that show a key glyph for one input interface. The game object's children
 * are gathered once and cached, all of them hidden, and SetKey shows the child whose name equals
 * the key. Subclasses report the interface type they serve through InputType, which
 * InputKeyDisplayController matches against the active interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Input {
    public abstract class InputKeyDisplay : ViewBase {

        /// <summary>
        /// Filled lazily; if SetKey runs before Start, this is already set and Start returns
        /// without hiding the children a second time.
        /// </summary>
        private ICollection<GameObject> _children;
        public abstract Type InputType { get; }

        protected override void Start() {
            base.Start();
            if (_children != null) {
                return;
            }
            GetChildren();
            SetAllChildrenNotActive();
        }

        private void GetChildren() {
            _children = gameObject.GetChildren();
        }

        protected void SetAllChildrenNotActive() {
            if (_children == null) {
                GetChildren();
            }
            foreach (var child in _children) {
                child.SetActive(false);
            }
        }

        public virtual void SetKey(string key) {
            SetAllChildrenNotActive();
            // First throws if no child's name exactly equals the key; for example, key "A" needs a
            // child named "A".
            _children.First(c => c.name == key).SetActive(true);
        }
    }
}
