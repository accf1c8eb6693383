/*
 * Fires a subprojectile burst as soon as it is configured: SetParameters stores the projectile
 * pattern, then fires subprojectiles with the given tag and information.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using Assets.Scripts.System.Factories.Weapons.Patterns;
  using Assets.Scripts.System.Models.Weapons;

  public class SplashPerkWeaponsModuleView : PatternedWeaponsModuleView
  {
    public void SetParameters(ProjectilePattern projectilePattern, string sourceTag, ProjectileInformation information)
    {
      ProjectilePattern = projectilePattern;
      FireSubprojectiles(sourceTag, information);
    }
  }
}
