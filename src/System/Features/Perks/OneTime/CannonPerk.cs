namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises damage and fire rate of the loadout's cannon weapons.
    /// </summary>
    public abstract class CannonPerk : SpacecraftLoadoutComboPerk
    {
        protected CannonPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float damage, float fireRate = 0)
            : base(perkAvailabilityConfiguration, Models.WeaponType.Cannon, fireRate, damage)
        {
        }
    }
}
