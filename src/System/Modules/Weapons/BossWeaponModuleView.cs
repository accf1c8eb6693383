/*
 * A boss weapons module with no additions of its own, serving as a common base type for boss
 * weapon views.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
    public class BossWeaponModuleView : EnemyWeaponsModuleView
    {
    }
}
