/*
 * Spawns a shield for the player's spacecraft and makes the player invincible through its
 * RuntimeFeatureModule for ActivationTime. Deactivate removes the invincibility, unregisters the
 * shield and destroys it. The shield's appearance is fixed at construction.
 */
using System;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Perk;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class ShieldConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private GameObject _shieldGo;
        private RuntimeFeatureModule _featureModule;
        /// <summary>
        /// Built once in the constructor and reused by every activation; subclasses can read it.
        /// </summary>
        protected ShieldViewConfigOptions ShieldOptions { get; private set; }

        /// <summary>
        /// By default the shield is animated and has a radius of 0.5.
        /// </summary>
        protected ShieldConsumableBase(int activationTime, Color32 shieldColor, bool isAnimated = true, float radius = .5f)
        {
            ActivationTime = activationTime;
            ShieldOptions = new ShieldViewConfigOptions
            {
                Radius = radius,
                AnimateShield = isAnimated,
                AnimationTime = 500,
                ShieldColor = shieldColor
            };
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        public override void Activate()
        {
            base.Activate();
            // inizializando lo shield
            var spacecraft = Config.GameObject.GetComponent<SpacecraftView>();
            // The shield is spawned for the player's SpacecraftView and kept so Deactivate can
            // destroy it.
            _shieldGo = SpawnControllerProxy.Proxy.SpawnShield(spacecraft, ShieldOptions);

            // inizializando i componenti extra del player su consumption
            _featureModule = Config.GameObject.GetComponent<RuntimeFeatureModule>();
            _featureModule.SetInvincibility(true);
            _featureModule.ShieldConsumable(_shieldGo);

            StartDeactivateTimer();
        }

        public override void Deactivate()
        {
            // The whole cleanup sits in a try whose catch swallows any exception, so a failure
            // silently skips the remaining steps.
            try
            {
                base.Deactivate();
                _featureModule.SetInvincibility(false);
                _featureModule.ShieldConsumable(null);

                // Skips the destroy when the shield object is already gone.
                if (!_shieldGo) return;
                UnityEngine.Object.Destroy(_shieldGo);
            }
            catch (Exception)
            {
            }
        }
    }
}
