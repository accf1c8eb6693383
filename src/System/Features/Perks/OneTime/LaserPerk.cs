namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises the damage of the loadout's laser weapons.
    /// </summary>
    public abstract class LaserPerk : SpacecraftLoadoutComboPerk
    {
        protected LaserPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float damage)
            : base(perkAvailabilityConfiguration, Models.WeaponType.Laser, 0, damage)
        {
        }
    }
}
