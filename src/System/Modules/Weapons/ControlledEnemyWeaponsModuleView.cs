using System.Collections;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// Enemy weapons fired on the rhythm of an EnemyFiringConfiguration: after the initial delay,
    /// one volley every fire period (FireSingle), or bursts of one fire period with the idle time
    /// between them. Without a configuration it does not fire.
    /// </summary>
    public class ControlledEnemyWeaponsModuleView : EnemyWeaponsModuleView
    {
        private const float DefaultIdleTime = 1f;

        public EnemyFiringConfiguration Configuration { get; set; }

        protected override void Start()
        {
            base.Start();
            AiManager.IsEnabled = true;
            StartCoroutine(FiringLoop());
        }

        private IEnumerator FiringLoop()
        {
            while (Configuration == null)
            {
                yield return null;
            }

            yield return new WaitForSeconds(GetSeconds(Configuration.InitialFireDelay, 0f));

            while (true)
            {
                var configuration = Configuration;
                if (configuration.FireSingle)
                {
                    SetFiring(true);
                    // One frame of firing gives one volley: each weapon is then waiting for its
                    // fire rate. A laser's volley is the time it stays on: one period of its fire
                    // rate, as long as a cannon waits for its next shot.
                    if (WeaponHelpers.HasLasers(Loadout))
                    {
                        foreach (var laser in WeaponHelpers.GetAllLasers(Loadout))
                        {
                            LasersOnUntil = Mathf.Max(LasersOnUntil, Time.time + 1.0f / laser.FireRate);
                        }
                    }
                    yield return null;
                    SetFiring(false);
                    yield return new WaitForSeconds(GetSeconds(configuration.FirePeriod, DefaultIdleTime));
                }
                else
                {
                    SetFiring(true);
                    yield return new WaitForSeconds(GetSeconds(configuration.FirePeriod, DefaultIdleTime));
                    SetFiring(false);
                    yield return new WaitForSeconds(GetSeconds(configuration.IdleTime, DefaultIdleTime));
                }
            }
        }

        private void SetFiring(bool firing)
        {
            if (AiManager.FireSimple == firing)
            {
                return;
            }

            AiManager.FireSimple = firing;
            if (firing)
            {
                OnFireSimpleTrue();
            }
            else
            {
                OnFireSimpleFalse();
            }
        }

        private static float GetSeconds(Interval interval, float fallback)
        {
            return interval == null ? fallback : interval.Value;
        }

        protected virtual void OnFireSimpleTrue()
        {
        }

        protected virtual void OnFireSimpleFalse()
        {
        }
    }
}
