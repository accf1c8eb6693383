// Stands in for the StrangeIoC framework: the mediation binder's interfaces (strange.extensions.mediation.api).
namespace strange.extensions.mediation.api
{
    /// <summary>Binds a view type to the mediators that are created beside each view of that type.</summary>
    public interface IMediationBinder
    {
        IMediationBinding Bind<T>();

        /// <summary>A view of the context awoke (or was destroyed).</summary>
        void Trigger(MediationEvent evt, object view);
    }

    public interface IMediationBinding
    {
        IMediationBinding To<T>();
    }

    public enum MediationEvent
    {
        AWAKE,
        DESTROYED
    }
}
