namespace Assets.Scripts.System.Modules.Weapons
{
  using Assets.Scripts.System.Factories.Weapons.Patterns;
  using Assets.Scripts.System.Models.Weapons;
  using UnityEngine;

  /// <summary>
  /// Weapons that fire a whole projectile pattern at once from this object's position.
  /// </summary>
  public abstract class PatternedWeaponsModuleView : WeaponsModuleView
  {
    public ProjectilePattern ProjectilePattern { get; set; }

    /// <summary>
    /// Fires every projectile of the pattern; with no tag given the projectiles take this
    /// object's tag.
    /// </summary>
    public void FireSubprojectiles(string sourceTag, ProjectileInformation information)
    {
      if (ProjectilePattern == null)
      {
        return;
      }

      sourceTag = sourceTag ?? transform.tag;

      for (var i = 0; i < ProjectilePattern.NumberOfProjectiles; i++)
      {
        var rotation = transform.rotation * ProjectilePattern.Rotations[i];
        var firingPoint = (Vector2)(transform.position + rotation * Vector3.up * ProjectilePattern.FiringPointOffsets[i]);

        FireProjectile(ProjectilePattern.Weapons[i], firingPoint, rotation, sourceTag, information, 1);
      }

      OnFireSubProjectiles();
    }

    protected virtual void OnFireSubProjectiles()
    {
    }
  }
}
