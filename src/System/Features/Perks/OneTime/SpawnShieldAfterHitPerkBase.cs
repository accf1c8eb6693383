/*
 * When the base reports a lucky projectile hit on the player, asks the spawn controller for a
 * shield around the spacecraft view and schedules its removal after the shield time. Only one
 * shield is kept at a time, and Deactivate removes it at once. Subclasses change the shield's look
 * by overriding ShieldOptions.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// A lucky hit on the player is blocked and raises a shield around it for a while.
    /// </summary>
    public abstract class SpawnShieldAfterHitPerkBase : StochasticProjectileHitOneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _shieldTime;
        /// <summary>
        /// The shield currently up, or null; Unity's bool check also treats a destroyed one as
        /// absent.
        /// </summary>
        private GameObject _shield;

        protected SpawnShieldAfterHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float shieldTime)
            : base(perkAvailabilityConfiguration, baseProbability)
        {
            _shieldTime = shieldTime;
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        protected virtual ShieldViewConfigOptions ShieldOptions
        {
            get
            {
                return new ShieldViewConfigOptions
                {
                    Radius = .5f,
                    AnimateShield = true,
                    AnimationTime = 500,
                    ShieldColor = new Color32(120, 200, 255, 255)
                };
            }
        }

        protected override void OnPlayerHitByProjectileWasLucky(ProjectileCollisionEventArgs e)
        {
            // The base handling runs before the shield check, so a hit while a shield stands is
            // still handled there.
            base.OnPlayerHitByProjectileWasLucky(e);

            // One shield at a time; a new lucky hit while it stands only blocks the hit.
            if (_shield) return;

            _shield = SpawnControllerProxy.Proxy.SpawnShield(Config.GameObject.GetComponent<SpacecraftView>(), ShieldOptions);
            CallAfter(RemoveShield, _shieldTime);
        }

        public override void Deactivate()
        {
            base.Deactivate();
            RemoveShield();
        }

        private void RemoveShield()
        {
            // Destroying and clearing the field together lets the next lucky hit spawn a new
            // shield.
            if (_shield) Object.Destroy(_shield);
            _shield = null;
        }
    }
}
