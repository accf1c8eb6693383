// Stands in for the StrangeIoC framework: the command binder's interfaces (strange.extensions.command.api).
namespace strange.extensions.command.api
{
    /// <summary>Binds a signal to the commands that run when it is dispatched.</summary>
    public interface ICommandBinder
    {
        ICommandBinding Bind<T>();
    }

    public interface ICommandBinding
    {
        /// <summary>Adds a command; the commands run in the order they were added.</summary>
        ICommandBinding To<T>();

        /// <summary>The binding is dropped after its first run.</summary>
        ICommandBinding Once();
    }

    public interface ICommand
    {
        void Execute();
    }
}
