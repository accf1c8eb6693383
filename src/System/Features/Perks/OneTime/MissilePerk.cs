namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises damage and fire rate of the loadout's missile weapons.
    /// </summary>
    public abstract class MissilePerk : SpacecraftLoadoutComboPerk
    {
        protected MissilePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float fireRate, float damage = 0)
            : base(perkAvailabilityConfiguration, Models.WeaponType.Missile, fireRate, damage)
        {
        }
    }
}
