/*
 * Configures the shield drone perk: the base gets an availability config with level 20 and a
 * spacecraft model named and typed ShieldDrone, and it stacks up to 2.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// A drone that flies with the player and shields it.
    /// </summary>
    public class ShieldDronePerk : DronePerk
    {
        public ShieldDronePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20
        }, new Spacecraft
        {
            Name = SpacecraftType.ShieldDrone.ToString(),
            Type = SpacecraftType.ShieldDrone
        })
        {
            MaxActiveCount = 2;
            Rarity = FeatureRarity.Rare;
        }
    }
}
