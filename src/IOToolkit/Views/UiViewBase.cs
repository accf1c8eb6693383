using System.Collections;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// A screen's view. Its scene is in the foreground while its context is the one started last;
    /// Activated and Deactivated follow that, and a back press reaches OnBackPressed in the
    /// foreground (or always, with TriggerBackEventIfNotForeground).
    /// </summary>
    public abstract class UiViewBase : ViewBase
    {
        private bool _isActive;

        protected UiViewBase(bool autoRegisterWithContext)
        {
            this.autoRegisterWithContext = autoRegisterWithContext;
        }

        [Inject]
        public IInputManager BackInput { get; set; }

        /// <summary>
        /// Back presses reach this view while another scene is on top.
        /// </summary>
        protected bool TriggerBackEventIfNotForeground { get; set; }

        protected bool IsForeground
        {
            get
            {
                var contextView = context == null ? null : context.GetContextView() as ContextViewBase;
                return contextView == null || contextView.IsForeground;
            }
        }

        protected override void Awake()
        {
            base.Awake();
        }

        protected override void Start()
        {
            base.Start();
            UpdateActivation();
            // A coroutine rather than Update, which subclasses declare for themselves.
            StartCoroutine(WatchForegroundAndBack());
        }

        private IEnumerator WatchForegroundAndBack()
        {
            while (true)
            {
                yield return null;
                UpdateActivation();
                if (BackInput != null && BackInput.EscapePressed && (_isActive || TriggerBackEventIfNotForeground))
                {
                    OnBackPressed(new BackPressedEventArgs());
                }
            }
        }

        protected virtual void OnBackPressed(BackPressedEventArgs args)
        {
        }

        protected virtual void Activated()
        {
        }

        protected virtual void Deactivated()
        {
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void UpdateActivation()
        {
            var foreground = IsForeground;
            if (foreground == _isActive)
            {
                return;
            }

            _isActive = foreground;
            if (foreground)
            {
                Activated();
            }
            else
            {
                Deactivated();
            }
        }
    }
}
