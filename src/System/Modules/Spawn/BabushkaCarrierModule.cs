/*
 * Spawns the Babushka models in ModelList through the WaveController once the bound spacecraft's
 * health first drops to zero or below. Each spawned model's path starts at the carrier's current
 * position.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Modules.Spawn
{
    public class BabushkaCarrierModule : SpawningModuleBase<Scenes.Levels.Models.Bosses.Babushkas.Babushka>
    {
        protected bool HasExploded = false;
        private float _health;

        [Inject]
        public WaveController WaveController { get; set; }

        /// <summary>
        /// A write-only setter that fires the explosion at most once. For example, health going
        /// from 5 to 0 triggers it, and a later value of -3 is ignored because HasExploded is
        /// already set.
        /// </summary>
        private float Health
        {
            set
            {
                _health = value;
                if (_health > 0 || HasExploded)
                {
                    return;
                }
                HasExploded = true;
                OnExplode();
            }
        }

        public void Initialize(Spacecraft spacecraft)
        {
            // Setting the health once up front catches a spacecraft that is already at zero before
            // the binding takes effect.
            Health = spacecraft.Health;
            Binder.Bind(spacecraft, "Health", s => Health = s.Health, false);
        }

        public override void Spawn()
        {
            foreach (var bab in ModelList)
            {
                // Each model's path start is overwritten with the carrier's current position just
                // before it is handed to the wave.
                bab.EnemyConfiguration.Path.StartingPoint = gameObject.transform.position;
                WaveController.AttachBabushkaToCurrentWaveAndSpawn(bab);
            }
        }

        private void OnExplode()
        {
            if (ModelList.Count > 0)
            {
                this.Spawn();
            }
        }
    }
}
