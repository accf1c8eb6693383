/*
 * An axis holder that ignores input: its GetAxis returns 0 on every call.
 */
namespace Assets.Scripts.Unity.Services
{
    public class EmptyAxisHolderController : AxisHoldController
    {
        public EmptyAxisHolderController() : base(null, 0)
        {
        }

        public override float GetAxis(float operationsPerSecond, float accelerationPerSecond = 1f)
        {
            return 0;
        }
    }
}
