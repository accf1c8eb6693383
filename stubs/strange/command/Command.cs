// Stands in for the StrangeIoC framework: strange.extensions.command.impl.Command.
using strange.extensions.command.api;

namespace strange.extensions.command.impl
{
    /// <summary>A unit of work built, injected and executed each time its bound signal is dispatched.</summary>
    public class Command : ICommand
    {
        public virtual void Execute()
        {
        }
    }
}
