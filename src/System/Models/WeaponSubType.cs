/*
 * Weapon subtypes; None, the first member, is what an unset field holds.
 */
namespace Assets.Scripts.System.Models
{
    public enum WeaponSubType
    {
        None,
        Ball,
        Torpedo,
        Rocket,
        Wonky,
        Shotgun,
        Homing,
        Vomit,
        Flame,
        Nitro
    }
}
