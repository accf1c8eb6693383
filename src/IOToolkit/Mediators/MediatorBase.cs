using strange.extensions.mediation.impl;

namespace Assets.Scripts.IOToolkit.Mediators
{
    /// <summary>
    /// A mediator whose signal subscriptions, made through SignalController, end on OnRemove.
    /// </summary>
    public abstract class MediatorBase : Mediator
    {
        private readonly SignalController _signalController = new SignalController();

        protected SignalController SignalController
        {
            get { return _signalController; }
        }

        public override void OnRemove()
        {
            _signalController.RemoveAll();
            base.OnRemove();
        }
    }
}
