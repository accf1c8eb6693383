/*
 * Launches a black-hole grenade from the player's spacecraft using the named weapon and keeps it
 * in a list. When the consumable deactivates after two time units, every grenade still alive is
 * destroyed.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
  public class BlackHoleProjectileConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
  {
    private Weapon _weapon;
    private readonly string _weaponName;
    private readonly float _coreDamagePerTick;
    /// <summary>
    /// Holds the grenades spawned since the last Deactivate, which empties it.
    /// </summary>
    private readonly List<GameObject> _blackHolesGrenades = new List<GameObject>();

    protected BlackHoleProjectileConsumableBase(string weaponName, float coreDamagePerTick)
    {
      _weaponName = weaponName;
      _coreDamagePerTick = coreDamagePerTick;
      ActivationTime = 2;
    }

    [Inject]
    public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

    [Inject]
    public WeaponController WeaponController { get; set; }

    public override void Activate()
    {
      base.Activate();
      var weapon = WeaponController.GetNewWeapon(_weaponName);
      // Damage is set to 1000 whatever the weapon's own value.
      weapon.Projectile.Damage = 1000;
      var shooter = Config.GameObject.GetComponent<SpacecraftView>();
      var blackHoleGrenade = SpawnControllerProxy.Proxy
        .SpawnBlackHoleGrenade(shooter, weapon, weapon.Projectile.Lifetime, _coreDamagePerTick);
      _blackHolesGrenades.Add(blackHoleGrenade);
      StartDeactivateTimer();
    }

    public override void Deactivate()
    {
      base.Deactivate();
      foreach (var blackHolesGrenade in _blackHolesGrenades)
      {
        // Unity's null check skips grenades that are already destroyed.
        if (blackHolesGrenade)
        {
          blackHolesGrenade.GetComponent<BlackHoleView>().Destroy();
        }
      }
      _blackHolesGrenades.Clear();
    }
  }
}
