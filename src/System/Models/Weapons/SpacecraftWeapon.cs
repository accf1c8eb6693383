namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// A kind of weapon an enemy carries (by type and subtype) and how many of it.
    /// </summary>
    public class SpacecraftWeapon
    {
        public WeaponType Type { get; set; }
        public WeaponSubType SubType { get; set; }
        public int Count { get; set; }
    }
}
