using System;
using Assets.Scripts.IOToolkit.Views;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Components.Ui
{
    /// <summary>
    /// "Back to the main menu?" popup. Show opens it with the actions of its two buttons; Dismiss
    /// closes it.
    /// </summary>
    public class MainMenuPopUpView : ViewBase
    {
        public Button Confirm;
        public Button Cancel;

        private Action _onCancel;
        private Action _onConfirm;

        protected override void Start()
        {
            base.Start();
            if (Confirm != null) Confirm.onClick.AddListener(() => Run(_onConfirm));
            if (Cancel != null) Cancel.onClick.AddListener(() => Run(_onCancel));
        }

        public void Show(Action onCancel, Action onConfirm)
        {
            _onCancel = onCancel;
            _onConfirm = onConfirm;
            gameObject.SetActive(true);
        }

        public void Dismiss()
        {
            gameObject.SetActive(false);
        }

        private static void Run(Action action)
        {
            if (action != null) action();
        }
    }
}
