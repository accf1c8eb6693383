/*
 * Base for self-rotating views: AngularSpeed reports InitialAngularSpeed (default 270) while
 * IsEnabled is true and 0 otherwise. Setting it always stores the value.
 */
using Assets.Scripts.IOToolkit.Views;

namespace Assets.Scripts.System.Behaviours
{
    public abstract class AutonomousRotationBehaviour : ViewBase
    {
        protected int InitialAngularSpeed = 270;
        public bool IsEnabled = true;
        public int AngularSpeed
        {
            get { return IsEnabled ? InitialAngularSpeed : 0; }
            set { InitialAngularSpeed = value; }
        }
    }
}
