/*
 * On every frame, shows the Keyboard object and hides Controller while the active interface is a
 * RemappedUnityInterface (the keyboard default set by the broker); otherwise it does the reverse.
 */
using Assets.Scripts.IOToolkit.Input;
using Assets.Scripts.IOToolkit.Input.Interfaces;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.System.Input {
    public class InputDisplaySelector : ViewBase {

        public GameObject Keyboard;
        public GameObject Controller;

        void Update() {
            bool isKeyboard = InputController.ActiveInterfaceDescriptor.Interface is RemappedUnityInterface;
            Keyboard.SetActive(isKeyboard);
            Controller.SetActive(!isKeyboard);
        }
    }
}
