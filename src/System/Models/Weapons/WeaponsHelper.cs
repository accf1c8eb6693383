
/*
 * Extension test that a weapon's Type matches and, when a subtype is given, its SubType matches
 * too; a null subtype accepts any subtype.
 */
namespace Assets.Scripts.System.Models.Weapons
{
    public static class WeaponsHelper
    {
        public static bool IsOfType(this Weapon w, WeaponType type, WeaponSubType? subType = null)
        {
            return w.Type == type && (!subType.HasValue || (w.SubType == subType && subType.HasValue));
        }
    }
}
