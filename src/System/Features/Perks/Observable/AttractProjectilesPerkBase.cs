/*
 * Pulls player projectiles toward Target while the player controller reports IsFiring. Activate
 * pays a fire-rate penalty on Target's spacecraft, enables DeactivateSameLayerCollisions, sets
 * projectile range lifetime, and spawns a neutral point effector. While firing continues, the
 * effector alternates between attracting for _currentAttractTime and resting for _cooldown.
 * _counter marks each IsFiring change, and every delayed callback carries the value it was
 * scheduled with. A callback whose value no longer matches does nothing. Deactivate refunds the
 * penalty using the spacecraft and count stored when it was paid.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;
using static Assets.Scripts.Scenes.Components.Elements.PointEffectorView;

namespace Assets.Scripts.System.Features.Perks.Observable
{
    public class AttractProjectilesPerkBase : ObservablePerk<PlayerController, GameObject, PlayerControllerObservableFeatureConfig>
    {
        private readonly float _forceMagnitude;
        private readonly float _attractingTime;
        private readonly float _fireRatePenalty;
        private readonly int _repelMultiplier;
        private readonly float _projectileRangeLifetime;
        private readonly float _cooldown;
        /// <summary>
        /// Attraction window for one burst, shortened in Activate according to the weapon
        /// multipliers.
        /// </summary>
        private float _currentAttractTime;
        private int _counter;
        private PointEffectorView _attracter;
        private float _attractionRadius = 4.0f;
        /// <summary>
        /// Spacecraft, amount and count used when the penalty was paid, kept so Deactivate refunds
        /// exactly that amount even if ActiveCount changes in the meantime.
        /// </summary>
        private Spacecraft _penalisedSpacecraft;
        private float _appliedFireRatePenalty;
        private int _appliedCount;

        protected AttractProjectilesPerkBase(
            float forceMagnitude,
            float attractingTime,
            int repelMultiplier,
            float cooldown,
            float fireRatePenalty,
            float projectileRangeLifetime)
            : base(new PerkAvailabilityConfiguration { Level = 15 })
        {
            _forceMagnitude = forceMagnitude;
            _attractingTime = attractingTime;
            _repelMultiplier = repelMultiplier;
            _cooldown = cooldown;
            _fireRatePenalty = fireRatePenalty;
            _projectileRangeLifetime = projectileRangeLifetime;
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        public override void Activate()
        {
            base.Activate();

            _currentAttractTime = _attractingTime;

            var spacecraft = Target.GetComponent<SpacecraftView>();
            var weaponsModule = Target.GetComponent<WeaponsModuleView>();
            if (spacecraft && spacecraft.Spacecraft != null)
            {
                _penalisedSpacecraft = spacecraft.Spacecraft;
                _appliedCount = ActiveCount;
                // The penalty grows only above 5 combined multipliers: a base of 0.1 with 7 gives
                // 0.1 + 0.04 × 7 = 0.38, while 5 keeps 0.1.
                if (weaponsModule != null && (weaponsModule.RadialFactor + weaponsModule.ProjectilesMultiplier) > 5)
                {
                    _appliedFireRatePenalty = _fireRatePenalty + (0.04f * (weaponsModule.RadialFactor + weaponsModule.ProjectilesMultiplier));
                    PerkHelpers.DecreaseFirerate(spacecraft.Spacecraft, _appliedFireRatePenalty, ActiveCount);
                }
                else
                {
                    _appliedFireRatePenalty = _fireRatePenalty;
                    PerkHelpers.DecreaseFirerate(spacecraft.Spacecraft, _appliedFireRatePenalty, ActiveCount);
                }

                spacecraft.DeactivateSameLayerCollisions = true;

                PerkHelpers.SetRangeLifetime(spacecraft.Spacecraft, _projectileRangeLifetime, ActiveCount);
            }

            if (weaponsModule)
            {
                int multipliers = weaponsModule.RadialFactor + weaponsModule.ProjectilesMultiplier;
                // The reduction is capped at half the window: a 3-second window with 4 multipliers
                // loses min(4, 1.5) = 1.5, leaving 1.5 seconds.
                _currentAttractTime -= Mathf.Min(multipliers, _attractingTime / 2);
            }

            // The effector acts on the PlayerProjectiles layer with radius 4 around Target. It
            // starts neutral, so nothing is pulled until firing begins.
            _attracter = SpawnControllerProxy.Proxy.SpawnPointEffector(new[] { "PlayerProjectiles" }, _forceMagnitude, EffectorForceMode2D.Constant, _attractionRadius, Target).GetComponent<PointEffectorView>();
            _attracter.Initialize(PointEffectorView.EffectorState.Neutral);
        }

        /// <summary>
        /// Takes back the fire-rate cost that Activate paid, so the next Activate pays it once.
        /// </summary>
        public override void Deactivate()
        {
            base.Deactivate();
            // Nothing was paid when Target had no spacecraft model, so there is nothing to refund.
            if (_penalisedSpacecraft == null) return;
            PerkHelpers.IncreaseFirerate(_penalisedSpacecraft, _appliedFireRatePenalty, _appliedCount);
            _penalisedSpacecraft = null;
        }

        protected override void SourceChanged(string propertyName)
        {
            if (propertyName != "IsFiring")
            {
                return;
            }

            // Incrementing here invalidates any stop or resume still pending from the previous
            // burst.
            _counter++;

            if (Source.IsFiring)
            {
                Attract();
            }
            else
            {
                // Releasing the trigger stops attraction at once, using the repel multiplier.
                _attracter.StopAttraction(_repelMultiplier);
            }
        }

        private void Attract()
        {
            _attracter.Attract(1);

            // Closes this burst's attraction window after _currentAttractTime.
            CallAfter<int>(StopAttraction, _currentAttractTime, _counter);
        }

        private void StopAttraction(int counter)
        {
            if (_counter != counter)
            {
                return;
            }

            // Unity's bool check skips the effector once it has been destroyed.
            if (_attracter)
            {
                _attracter.StopAttraction(_repelMultiplier);
                // After the cooldown attraction restarts, but only if the same firing burst is
                // still running.
                CallAfter<int>(ResumeAttraction, _cooldown, counter);
            }
        }

        private void ResumeAttraction(int counter)
        {
            if (_counter == counter && Source.IsFiring)
            {
                Attract();
            }
        }
    }
}
