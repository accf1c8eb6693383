using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A weapon a turret carries, named directly, on its own slots.
    /// </summary>
    public class TurretSpacecraftWeapon : SpacecraftWeapon
    {
        public string WeaponName { get; set; }
        public Spacecraft.Slots Slots { get; set; }
    }
}
