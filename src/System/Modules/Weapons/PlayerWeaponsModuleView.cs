/*
 * Drives player weapons from input each frame. After the base update it stops lasers when the game
 * is paused or input is disabled. Otherwise, holding fire shoots non-laser weapons, pressing fire
 * starts lasers and releasing fire stops them. Shots iterate Arsenal entries, each a weapon with
 * its slot, and go through TargetWeaponsModuleView, which the base class sets to this object in
 * Start unless a subclass overrides it. Init must run before the first Update, because Update
 * dereferences _input.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using global::System.Linq;
  using Assets.Scripts.System.Helpers;
  using Assets.Scripts.System.Models;
  using Assets.Scripts.System.Services;
  using UnityEngine;

  public class PlayerWeaponsModuleView : SpacecraftWeaponsModuleView
  {
    IInputManager _input;

    public void Init(IInputManager input, IAudioService audioService)
    {
      _input = input;
      AudioService = audioService;
    }

    protected override void Update()
    {
      base.Update();

      // Time.timeScale of 0 means paused; lasers are stopped on every paused frame so none stay
      // active.
      if (Time.timeScale == 0)
      {
        StopLasers();
        return;
      }

      if (!_input.IsEnabled)
      {
        StopLasers();
        return;
      }

      if (_input.FireSimple)
      {
        FireSimple();
      }

      if (_input.FireSimpleDown)
      {
        StartLasers();
      }

      if (_input.FireSimpleUp)
      {
        StopLasers();
      }
    }

    protected override void FireSimple()
    {
      foreach (var kvp in Arsenal)
      {
        var weapon = kvp.Weapon;
        var slot = kvp.Slot;

        if (weapon.Type == WeaponType.Laser)
        {
          continue;
        }

        // Cooldown check: a weapon fires only when Time.time is strictly past its NextFireTime.
        if (!(Time.time > weapon.NextFireTime))
        {
          continue;
        }

        var firingPoint = WeaponModuleViewHelpers.GetFiringPoint(this, slot);
        TargetWeaponsModuleView.FireWeapon(
          weapon,
          firingPoint,
          WeaponModuleViewHelpers.GetFiringRotation(this, slot),
          tag);

        // With FireRate 4 the next shot may come 0.25 s later; a FireRate of 0 gives an infinite
        // time, so that weapon stops firing.
        weapon.NextFireTime = Time.time + 1.0f/weapon.FireRate;

        if ((AudioService != null))
        {
          if(!weapon.Muted)
          {
            AudioService.PlayPlayerWeaponFired(weapon);
          }
        }
      }
    }

    protected override void StartLasers()
    {
      if (!WeaponHelpers.HasLasers(Arsenal))
      {
        return;
      }

      // Lasers fire with identity rotation; FireWeapon later combines it with the object's own
      // rotation.
      foreach (var kvp in Arsenal.Where(kvp => kvp.Weapon.Type == WeaponType.Laser))
      {
        var weapon = kvp.Weapon;
        var slot = kvp.Slot;

        var firingPoint = WeaponModuleViewHelpers.GetFiringPoint(this, slot);
        TargetWeaponsModuleView.FireWeapon(
          weapon,
          firingPoint,
          Quaternion.identity,
          tag);

        if (AudioService != null && !weapon.Muted)
        {
          AudioService.PlayPlayerWeaponFired(weapon);
        }
      }
    }

    protected override void StopLasers()
    {
      if (!WeaponHelpers.HasLasers(Arsenal))
      {
        return;
      }

      foreach (var kvp in Arsenal.Where(kvp => kvp.Weapon.Type == WeaponType.Laser))
      {
        var weapon = kvp.Weapon;

        TargetWeaponsModuleView.StopFiringWeapon(weapon);
      }

      // The laser sound is stopped once, after all lasers are told to stop.
      if (AudioService != null)
      {
        AudioService.StopLaser();
      }
    }
  }
}
