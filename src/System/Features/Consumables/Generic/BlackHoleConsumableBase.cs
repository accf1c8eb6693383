/*
 * Spawns a black hole for ActivationTime, makes the player invincible meanwhile and registers the
 * black hole with the player's RuntimeFeatureModule. Deactivate undoes both and destroys the black
 * hole. Subclasses choose the black hole's parent through Parent.
 */
using System;
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Perk;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class BlackHoleConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private readonly float _coreTotalDamage;
        /// <summary>
        /// Stays null unless a subclass sets it; it is passed to SpawnBlackHole as the parent.
        /// </summary>
        protected GameObject Parent;
        private GameObject _blackHole;
        private RuntimeFeatureModule _featureModule;

        protected BlackHoleConsumableBase(float activationTime, float coreTotalDamage)
        {
            ActivationTime = activationTime;
            _coreTotalDamage = coreTotalDamage;
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        public override void Activate()
        {
            base.Activate();
            // The second argument is the total core damage divided by ActivationTime, so 300 over
            // 5 gives 60.
            _blackHole = SpawnControllerProxy.Proxy.SpawnBlackHole(ActivationTime, _coreTotalDamage / ActivationTime,
                Parent, .15f);
            
            // inizializando i componenti extra del player su consumption
            _featureModule = Config.GameObject.GetComponent<RuntimeFeatureModule>();
            _featureModule.SetInvincibility(true);
            _featureModule.BlackholeConsumable(_blackHole);
            _blackHole.gameObject.AddComponent<IgnoreCollisionView>();

            StartDeactivateTimer();
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // Returns at once if no black hole exists or Unity has destroyed it, so a repeated
            // Deactivate does nothing beyond the base call.
            if (!_blackHole)return;
            // Any exception during cleanup is swallowed, and the steps after the failing one are
            // skipped.
            try
            {
                _featureModule.SetInvincibility(false);
                _blackHole.GetComponent<BlackHoleView>().Destroy();
                // Cleared here so the check above stops a second cleanup.
                _blackHole = null;
                _featureModule.BlackholeConsumable(null);
            }
            catch (Exception)
            {
            }
        }
    }
}
