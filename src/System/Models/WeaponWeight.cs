/*
 * Weapon weights; an unset WeaponWeight field holds Light, the first member.
 */
namespace Assets.Scripts.System.Models
{
    public enum WeaponWeight
    {
        Light,
        Medium,
        Heavy,
        SuperHeavy
    }
}
