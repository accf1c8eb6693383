using UnityEngine;

namespace Assets.Scripts.IOToolkit.Views
{
    /// <summary>
    /// A view that removes itself Lifetime seconds after its Start; a negative Lifetime keeps it.
    /// </summary>
    public abstract class LifetimeAwareViewBase : ViewBase
    {
        public float Lifetime { get; set; }

        /// <summary>
        /// The game time, against which subclasses time their work.
        /// </summary>
        protected float CurrentTime
        {
            get { return Time.time; }
        }

        protected override void Start()
        {
            base.Start();
            if (Lifetime >= 0)
            {
                Destroy(this, Lifetime);
            }
        }
    }
}
