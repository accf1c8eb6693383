/*
 * Drives an enemy turret with a coroutine that holds the AI fire flag for one frame and then waits
 * a period. Start enables the AI and launches the coroutine only after the base Start has run.
 */
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// A turret that fires one volley of its spacecraft's weapons every fire period of the
    /// spacecraft's firing configuration, read anew before each volley.
    /// </summary>
    public class IntermitentFiringTurretWeaponsModuleView : EnemyTurretWeaponsModuleView
    {
        private const float DefaultFirePeriod = 1f;

        protected override void Start()
        {
            base.Start();
            AiManager.IsEnabled = true;
            StartCoroutine(FireIntermitently());
        }

        private IEnumerator FireIntermitently()
        {
            // The initial delay applies only when a configuration with an InitialFireDelay exists;
            // otherwise the first volley fires at once.
            var configuration = Spacecraft == null ? null : Spacecraft.EnemyFiringConfiguration;
            if (configuration != null && configuration.InitialFireDelay != null)
            {
                yield return new WaitForSeconds(configuration.InitialFireDelay.Value);
            }

            while (true)
            {
                if (Spacecraft != null)
                {
                    // Loadout and Slots are copied from the spacecraft on every cycle, so weapon
                    // changes take effect at the next volley.
                    Loadout = Spacecraft.Loadout;
                    Slots = Spacecraft.Slots;
                }

                // The flag stays true for exactly one frame, which gives one volley per cycle.
                AiManager.FireSimple = true;
                yield return null;
                AiManager.FireSimple = false;

                configuration = Spacecraft == null ? null : Spacecraft.EnemyFiringConfiguration;
                // With no configuration or no FirePeriod the wait falls back to 1 s; a FirePeriod
                // of 2.5 waits 2.5 s.
                var period = configuration == null || configuration.FirePeriod == null
                    ? DefaultFirePeriod
                    : configuration.FirePeriod.Value;
                yield return new WaitForSeconds(period);
            }
        }
    }
}
