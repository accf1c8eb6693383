namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A signal that only tells its listeners.
    /// </summary>
    public class EmptyIoSignal : IoSignal
    {
        protected override void DoDispatch()
        {
        }
    }
}
