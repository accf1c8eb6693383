using System;
using Assets.Scripts.IOToolkit.ComponentModel.Binding;
using Assets.Scripts.IOToolkit.Resources;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// Base of the game's views: injected by its context on Awake, with a data binder whose bindings
    /// end with the view, and, when UsesLocalisedComponents is set, UpdateLanguageSpecificComponents
    /// called on Start and on every language change.
    /// </summary>
    public abstract class ViewBase : View
    {
        private DataBindingController _binder;
        private bool _listensToLanguage;

        public DataBindingController Binder
        {
            get { return _binder ?? (_binder = new DataBindingController()); }
        }

        public bool UsesLocalisedComponents { get; protected set; }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            if (UsesLocalisedComponents)
            {
                ResourceManager.Instance.LanguageChanged += OnLanguageChanged;
                _listensToLanguage = true;
                UpdateLanguageSpecificComponents();
            }
        }

        protected virtual void UpdateLanguageSpecificComponents()
        {
        }

        protected override void OnDestroy()
        {
            if (_listensToLanguage)
            {
                ResourceManager.Instance.LanguageChanged -= OnLanguageChanged;
                _listensToLanguage = false;
            }

            if (_binder != null)
            {
                _binder.UnbindAll();
            }

            base.OnDestroy();
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            UpdateLanguageSpecificComponents();
        }
    }
}
