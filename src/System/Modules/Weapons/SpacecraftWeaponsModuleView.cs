/*
 * Is the abstract base that fires a spacecraft's Loadout through its Slots. FireSimple shoots
 * non-laser weapons with per-weapon cooldowns, and StartLasers/StopLasers handle the laser
 * weapons. A coroutine path driven by WeaponFiringInfo fires weapon/slot pairs one after another
 * with pauses. Direct shots go through TargetWeaponsModuleView, which Start sets through the
 * overridable SetTargetWeaponsModule. Slot lookup falls back when an index has no slot.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using global::System.Collections;
  using Assets.Scripts.System.Helpers;
  using Assets.Scripts.System.Models;
  using Assets.Scripts.System.Models.Spacecraft;
  using Assets.Scripts.System.Models.Weapons;
  using Assets.Scripts.System.Services;
  using Assets.Scripts.Unity.Helpers;
  using UnityEngine;

  public abstract class SpacecraftWeaponsModuleView : WeaponsModuleView
  {
    /// <summary>
    /// Null until Start has run, so firing before then fails.
    /// </summary>
    protected WeaponsModuleView TargetWeaponsModuleView;

    public IAudioService AudioService;

    protected override void Start()
    {
      base.Start();

      SetTargetWeaponsModule();
    }

    protected virtual void FireSimple()
    {
      for (var i = 0; i < Loadout.Count; i++)
      {
        var weapon = Loadout[i];
        var firingPoint = GetFiringPoint(i);

        if (weapon.Type == WeaponType.Laser)
        {
          continue;
        }

        if (!(Time.time > weapon.NextFireTime))
        {
          continue;
        }

        // Loadout index i is paired with slot i, through GetSlot's fallback.
        TargetWeaponsModuleView.FireWeapon(weapon, firingPoint, CalculateRotation(i), tag);

        weapon.NextFireTime = Time.time + 1.0f/weapon.FireRate;

        // Hook for subclasses, called after each successful shot.
        OnFireWeapon();

        if (AudioService != null)
        {
          AudioService.PlayPlayerWeaponFired(weapon);
        }
      }
    }

    protected virtual void OnFireWeapon()
    {
    }


    protected void FireSimple(WeaponFiringInfo firingInfo)
    {
      StartCoroutine(FireSimpleWithInfo(firingInfo));
    }

    /// <summary>
    /// Waits the resolved initial delay, then walks the slot list; Weapons must be at least as long
    /// as Slots. Unlike FireSimple, it fires on this object, not TargetWeaponsModuleView.
    /// </summary>
    private IEnumerator FireSimpleWithInfo(WeaponFiringInfo firingInfo)
    {
      yield return new WaitForSeconds(firingInfo.GetInitialDelay());

      for (var i = 0; i < firingInfo.Slots.Count; i++)
      {
        var weapon = firingInfo.Weapons[i];
        var slot = firingInfo.Slots[i];

        // Here a shot at exactly NextFireTime is allowed, whereas FireSimple needs Time.time to be
        // strictly greater.
        if (Time.time < weapon.NextFireTime)
        {
          continue;
        }

        var firePoint = WeaponModuleViewHelpers.GetFiringPoint(this, slot);

        FireWeapon(
          weapon,
          firePoint,
          firingInfo.Rotation,
          tag);

        weapon.NextFireTime = Time.time + 1.0f / weapon.FireRate;

        if (AudioService != null)
        {
          AudioService.PlayWeaponFired(weapon);
        }

        // The pause follows a shot only, so weapons skipped by cooldown add no wait.
        yield return new WaitForSeconds(firingInfo.Delay);
      }
    }

    protected void StartLasers(WeaponFiringInfo firingInfo)
    {
      if (!WeaponHelpers.HasLasers(firingInfo.Weapons))
      {
        return;
      }
    }

    protected virtual void StartLasers()
    {
      if (!WeaponHelpers.HasLasers(Loadout))
      {
        return;
      }

      for (var i = 0; i < Loadout.Count; i++)
      {
        var weapon = Loadout[i];

        if (weapon.Type == WeaponType.Laser)
        {
          var firingPoint = GetFiringPoint(i);
          TargetWeaponsModuleView.FireWeapon(weapon, firingPoint, CalculateRotation(i), tag);

          if (AudioService != null)
          {
            AudioService.StartLaser(weapon);
          }
        }
      }
    }

    protected void StopLasers(WeaponFiringInfo firingInfo)
    {
      if (!WeaponHelpers.HasLasers(firingInfo.Weapons))
      {
        return;
      }
    }

    protected virtual void StopLasers()
    {
      // Loadout is null-checked here because DisableAllWeapons and other callers may run before it
      // is assigned.
      if (Loadout == null || !WeaponHelpers.HasLasers(Loadout))
      {
        return;
      }

      var lasersLoadout = WeaponHelpers.GetAllLasers(Loadout);
      foreach (var weapon in lasersLoadout)
      {
        TargetWeaponsModuleView.StopFiringWeapon(weapon);
      }
    }

    /// <summary>
    /// Subclasses can override this to aim shots other than along the slot's rotation.
    /// </summary>
    protected virtual Quaternion CalculateRotation(int i)
    {
      return
        WeaponModuleViewHelpers.GetFiringRotation(this, GetSlot(i));
    }

    /// <summary>
    /// With 3 slots, index 5 or -1 returns Slots[0]; with no slots a new default Slot is returned.
    /// </summary>
    private Slot GetSlot(int i)
    {
      if (Slots.Count == 0)
      {
        return new Slot();
      }

      if (i >= Slots.Count || i < 0)
      {
        return Slots[0];
      }

      return Slots[i];
    }


    protected virtual void SetTargetWeaponsModule()
    {
      TargetWeaponsModuleView = this;
    }

    public Vector2 GetFiringPoint(int slotNumber)
    {
      return WeaponModuleViewHelpers.GetFiringPoint(this, GetSlot(slotNumber));
    }

    public override void DisableAllWeapons()
    {
      base.DisableAllWeapons();

      // Besides this object's own Loadout, stopped by the base, the target module's weapons are
      // stopped too.
      if (TargetWeaponsModuleView.Loadout == null)
      {
        return;
      }

      foreach (var loadout in TargetWeaponsModuleView.Loadout)
      {
        StopFiringWeapon(loadout);
      }
    }
  }
}
