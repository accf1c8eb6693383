/*
 * A carrier that spawns its models once, when the bound spacecraft's health first reaches zero or
 * below.
 */
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Modules.Spawn
{
    public class ExplodingCarrierModule : CarrierModuleBase
    {
        protected bool HasExploded = false;
        private float _health;

        private float Health
        {
            set
            {
                _health = value;
                // Returns while health is above zero, and also once the explosion has happened, so
                // OnExplode runs a single time.
                if (!(_health <= 0) || HasExploded)
                {
                    return;
                }
                HasExploded = true;
                OnExplode();
            }
        }

        public override void Initialize(Spacecraft spacecraft)
        {
            base.Initialize(spacecraft);
            // The first assignment covers a spacecraft that is already dead at initialization.
            Health = spacecraft.Health;
            Binder.Bind(spacecraft, "Health", s => Health = s.Health, false);
        }

        /// <summary>
        /// Virtual so subclasses can change what happens on explosion. The base version spawns only
        /// if models exist.
        /// </summary>
        protected virtual void OnExplode()
        {
            if (ModelList.Count > 0)
            {
                this.Spawn();
            }
        }
    }
}
