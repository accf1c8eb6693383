/*
 * Configures the healing drone perk: the base gets an availability config with level 20 and a
 * spacecraft model named and typed HealingDrone, and it stacks up to 2.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// A drone that flies with the player and heals it.
    /// </summary>
    public class HealingDronePerk : DronePerk
    {
        public HealingDronePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20
        }, new Spacecraft
        {
            Name = SpacecraftType.HealingDrone.ToString(),
            Type = SpacecraftType.HealingDrone
        })
        {
            MaxActiveCount = 2;
            Rarity = FeatureRarity.Rare;
        }
    }
}
