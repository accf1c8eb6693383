/*
 * Fires an atomic bomb from the player's spacecraft. The weapon is fetched, its damage is
 * overridden with the constructor value, and it is fired through PerkHelpers; the consumable then
 * stays locked for five time units.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class AtomicBombConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private readonly float _damage;

        protected AtomicBombConsumableBase(float damage)
        {
            _damage = damage;
            ActivationTime = 5;
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        public override void Activate()
        {
            base.Activate();
            // The weapon is fetched on each activation before its damage is overwritten.
            var weapon = WeaponController.GetNewWeapon(nameof(PerkWeapons.AtomicBomb));
            weapon.Projectile.Damage = _damage;

            // Fired with the "Untagged" tag and this type's name as creator.
            PerkHelpers.FireWeapon(SpawnControllerProxy.Proxy, weapon, Config, "Untagged", GetType().Name);
            
            StartDeactivateTimer();
        }
    }
}
