// Stand-in for the Unity engine (UnityEngine.Behaviour): a plain headless replacement, not the engine.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                var was = isActiveAndEnabled;
                isEnabled = value;
                if (owner != null) Headless.Runtime.EnabledChanged(this, was);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && owner != null && owner.activeInHierarchy; }
        }
    }
}
