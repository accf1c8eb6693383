// Stands in for the StrangeIoC framework: strange.extensions.context.api.IContext.
namespace strange.extensions.context.api
{
    /// <summary>A context: it maps its bindings, takes its views and launches.</summary>
    public interface IContext
    {
        IContext Start();

        void Launch();

        void AddView(object view);

        void RemoveView(object view);

        object GetContextView();
    }
}
