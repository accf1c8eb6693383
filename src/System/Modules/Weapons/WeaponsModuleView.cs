/*
 * Is the base weapons component, spawning projectiles through SpawnController. Shotgun weapons
 * fire ProjectilesCount shots and cone subtypes fire one shot; each is randomly angled and
 * shifted. ProjectilesMultiplier fans extra shots 3° apart, and RadialFactor adds copies spaced
 * around a full circle. Laser projectiles are tracked per weapon UniqueId so they can be
 * deactivated later. IsEnabled is a disable counter; while disabled, Update stops all weapons and
 * FireWeapon does nothing.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
  public class WeaponsModuleView : ViewBase
  {
    public Loadout Loadout;
    public Slots Slots;
    public Spacecraft Spacecraft;
    public Arsenal Arsenal;

    /// <summary>
    /// Values below 1 are treated as 1 in FireProjectile.
    /// </summary>
    public int ProjectilesMultiplier;

    /// <summary>
    /// 0 or less disables radial copies.
    /// </summary>
    public int RadialFactor;

    protected Rigidbody2D Rigidbody2D;

    private const float MaxOffsetDist = 0.3f;
    [Inject]
    public GameObjectController GameObjectController { get; set; }
    [Inject]
    public SpawnController SpawnController { get; set; }

    protected SpacecraftView SpacecraftView { get; private set; }

    private int _disableCount;
    /// <summary>
    /// Nested disables stack: setting false twice then true once still leaves the module disabled.
    /// </summary>
    public bool IsEnabled
    {
      get
      {
        return _disableCount == 0;
      }
      set
      {
        if (value)
        {
          // Math.Max keeps the counter at zero when true is set on an already enabled module.
          _disableCount = Math.Max(0, --_disableCount);
        }
        else
        {
          _disableCount++;
        }
      }
    }

    /// <summary>
    /// Holds only laser projectiles, keyed by weapon UniqueId, so they can be found and deactivated
    /// later.
    /// </summary>
    WeaponObjectMapper _laserObjectObjectMapper = new WeaponObjectMapper();

    protected override void Start()
    {
      base.Start();

      Rigidbody2D = GetComponent<Rigidbody2D>();

      SpacecraftView = GetComponent<SpacecraftView>();
      // The SpacecraftView lookup tries this object, then parents, then children; it stays null if
      // none has one.
      SpacecraftView = SpacecraftView ?? GetComponentInParent<SpacecraftView>();
      SpacecraftView = SpacecraftView ?? GetComponentInChildren<SpacecraftView>();
    }

    protected virtual void Update()
    {
      if(!IsEnabled)
      {
        DisableAllWeapons();
        return;
      }
    }

    public void FireWeapon(Weapon weapon, Vector2 firingPoint, Quaternion rotation,
      string sourceTag = null, ProjectileInformation information = null)
    {
      if (!IsEnabled)
      {
        return;
      }

        // Each shotgun projectile gets its own random angle and offset.
        if (weapon.SubType == WeaponSubType.Shotgun)
      {
        WeaponHelpers.EnsureMultipleProjectiles(weapon);
        WeaponHelpers.EnsureConeAngle(weapon);

        for (var jj = 0; jj < weapon.ProjectilesCount; jj++)
        {
          FireWithArchOffset(weapon, firingPoint, rotation, sourceTag, information);
        }
      }
      else if (weapon.SubType == WeaponSubType.Wonky || weapon.SubType == WeaponSubType.Vomit || weapon.SubType == WeaponSubType.Flame || weapon.SubType == WeaponSubType.Nitro)
      {
        WeaponHelpers.EnsureConeAngle(weapon);
        FireWithArchOffset(weapon, firingPoint, rotation, sourceTag, information);
      }
      else
      {
        FireWeaponWithRotation(weapon, firingPoint, rotation, sourceTag, information);
      }
    }

    public void StopFiringWeapon(Weapon weapon)
    {
      if (weapon.Type == WeaponType.Laser)
      {
        DeactivateLaser(weapon);
      }
    }

    public virtual void DisableAllWeapons()
    {
      if (Loadout == null)
      {
        return;
      }
      foreach (var weapon in Loadout)
      {
        StopFiringWeapon(weapon);
      }
    }

    void DeactivateLaser(Weapon weapon)
    {
      if (_laserObjectObjectMapper.ContainsKey(weapon.UniqueId))
      {
        var gameObjects = _laserObjectObjectMapper[weapon.UniqueId];
        Disable(gameObjects);
        _laserObjectObjectMapper.Unmap(weapon.UniqueId);
      }
    }

    /// <summary>
    /// Entries that compare equal to null, such as destroyed objects, are skipped; every other
    /// object must carry a LaserProjectileView.
    /// </summary>
    static void Disable(List<GameObject> gameObjects)
    {
      foreach (var go in gameObjects)
      {
        if (go == null)
        {
          continue;
        }

        var laser = go.GetComponent<LaserProjectileView>();
        laser.Deactivate();
      }
    }

    /// <summary>
    /// Deactivates every tracked laser and forgets all entries.
    /// </summary>
    public void DisableAllLasers()
    {
      foreach (var gameObjects in _laserObjectObjectMapper.Values)
      {
        Disable(gameObjects);
      }

      _laserObjectObjectMapper.Clear();
    }

    private void FireWithArchOffset(Weapon weapon, Vector2 firingPoint, Quaternion rotation,
      string sourceTag = null, ProjectileInformation information = null)
    {
      // With ConeAngle 30 the angle falls between -15 and 15 degrees.
      var angle = RandomHelpers.Range(-weapon.ConeAngle/2, weapon.ConeAngle/2);

      var rotationWithOffset = rotation*Quaternion.Euler(0f, 0f, angle);

      // The firing point is also shifted up to 0.3 units either way along the angled firing
      // direction.
      var distOffset = QuaternionHelpers.AngleAxis2D(angle)*(rotation*transform.up).normalized*RandomHelpers.Range(-MaxOffsetDist, MaxOffsetDist);
      var firingPointWithOffset = firingPoint + (Vector2) distOffset;

      FireWeaponWithRotation(weapon, firingPointWithOffset, rotationWithOffset, sourceTag, information);
    }

    private void FireWeaponWithRotation(Weapon weapon, Vector2 firingPoint, Quaternion rotation,
      string sourceTag = null,
      ProjectileInformation information = null)
    {
      // Incoming rotation is relative to this object and becomes world rotation here.
      rotation = transform.rotation*rotation;
      // Without a source tag, projectiles carry this object's tag.
      sourceTag = sourceTag ?? transform.tag;

      FireProjectile(weapon, firingPoint, rotation, sourceTag, information, ProjectilesMultiplier);

      if (RadialFactor > 0)
      {
        FireRadial(weapon, firingPoint, rotation, sourceTag, information);
      }
    }

    void FireRadial(Weapon weapon, Vector2 firingPoint, Quaternion rotation, string sourceTag, ProjectileInformation information)
    {
      var radialFactor = RadialFactor;
      // Integer division: RadialFactor 4 gives 90° steps with copies at 90, 180 and 270; 7 gives
      // 51°. The loop starts at 1 because the main shot covers 0°.
      var angularDistance = 360 / radialFactor;

      for (var i = 1; i < radialFactor; i++)
      {
        var customRotation = Quaternion.Euler(0, 0, angularDistance * i);
        // Radial copies fire one projectile each, ignoring ProjectilesMultiplier.
        FireProjectile(weapon, firingPoint, rotation*customRotation, sourceTag, information, 1);
      }
    }

    public virtual void FireProjectile(Weapon weapon, Vector2 firingPoint, Quaternion rotation,
      string sourceTag, ProjectileInformation information, int nrOfProjectiles)
    {
      nrOfProjectiles = Math.Max(nrOfProjectiles, 1);

      // Centres a fan spaced 3° apart: n=3 gives -3, 0 and +3 degrees; n=2 gives -1.5 and +1.5;
      // n=1 gives 0.
      var midpoint = -(nrOfProjectiles*1.5f - 1.5f);
      var customQuaternion = Quaternion.Euler(0, 0, midpoint)*rotation;

      for (var i = 0; i < nrOfProjectiles; i++)
      {
        var gameObject = SpawnController.SpawnWeapon(
          weapon,
          firingPoint,
          customQuaternion,
          this.gameObject,
          sourceTag,
          GetProjectileInformation(information, weapon));

        customQuaternion *= Quaternion.Euler(0, 0, 3f);

        if (weapon.Type == WeaponType.Laser)
        {
          // Every laser projectile is recorded so StopFiringWeapon can deactivate it.
          _laserObjectObjectMapper.Map(weapon.UniqueId, gameObject);
        }
      }
    }

    /// <summary>
    /// The passed object is modified in place; the creator is filled in only when CreatedBy is not
    /// already set, and Weapon is overwritten every time.
    /// </summary>
    ProjectileInformation GetProjectileInformation(ProjectileInformation information, Weapon w)
    {
      if (information == null)
      {
        information = new ProjectileInformation();
      }

      if (SpacecraftView != null && information.CreatedBy == null)
      {
        information.CreatorSpacecraft = SpacecraftView.Spacecraft;
        information.CreatedBy = SpacecraftView;
      }

      information.Weapon = w;

      return information;
    }
  }
}
