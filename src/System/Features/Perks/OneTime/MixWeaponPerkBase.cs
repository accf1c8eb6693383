using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises damage and fire rate of every weapon in the loadout, whatever its type.
    /// </summary>
    public abstract class MixWeaponPerkBase : SpacecraftStatsPerk
    {
        protected MixWeaponPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float damage, float fireRate)
            : base(perkAvailabilityConfiguration, fireRate: fireRate, damage: damage)
        {
        }
    }
}
