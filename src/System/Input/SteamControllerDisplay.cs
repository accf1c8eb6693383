/*
 * Steam controller display that keeps one object per GameKey and shows the one for the parent
 * InputKeyDisplayController's Key. It ignores the key string it is given. Start fills the table
 * and hides every entry before running the base setup, then finds the parent controller, which
 * SetKey depends on.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces;
using UnityEngine;

namespace Assets.Scripts.System.Input {
    public class SteamControllerDisplay : InputKeyDisplay {

        public GameObject Move;
        public GameObject Fire;
        public GameObject FireConsumable;
        public GameObject CycleConsumable;
        public GameObject Dash;
        public GameObject Submit;
        public GameObject StartMenu;
        public GameObject Cancel;

        public readonly Dictionary<GameKey, GameObject> KeyObjects = new Dictionary<GameKey, GameObject>();

        public override Type InputType {
            // Matches the active interface only when it is, or derives from,
            // EmptyControllerInterface.
            get { return typeof(EmptyControllerInterface); }
        }

        private InputKeyDisplayController _displayController;

        protected override void Start() {
            KeyObjects.Add(GameKey.Move, Move);
            KeyObjects.Add(GameKey.FireProjectile, Fire);
            KeyObjects.Add(GameKey.FireConsumable, FireConsumable);
            KeyObjects.Add(GameKey.CycleConsumable, CycleConsumable);
            KeyObjects.Add(GameKey.Dash, Dash);
            KeyObjects.Add(GameKey.Submit, Submit);
            KeyObjects.Add(GameKey.StartMenu, StartMenu);
            KeyObjects.Add(GameKey.Cancel, Cancel);
            
            SetAllInactive();
            base.Start();
            // Looked up after base.Start, so SetKey only works once Start has run.
            _displayController = GetComponentInParent<InputKeyDisplayController>();
        }

        private void SetAllInactive() {
            foreach (var key in KeyObjects.Values) {
                key.SetActive(false);
            }
        }

        /// <summary>
        /// Only the eight keys added in Start have entries; any other Key, such as Up or Left, has
        /// no object to look up.
        /// </summary>
        public override void SetKey(string key) {
            SetAllInactive();
            SetAllChildrenNotActive();
            KeyObjects[_displayController.Key].SetActive(true);
        }


    }
}
