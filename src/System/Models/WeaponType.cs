/*
 * Weapon types, paired with a subtype in SpacecraftWeapon; Cannon is the default value.
 */
namespace Assets.Scripts.System.Models
{
    public enum WeaponType
    {
        Cannon,
        Laser,
        Missile,
        Mine,
        Grenade,
        SpawnerGrenade
    }
}
