/*
 * Legendary level-50 perk, one activation at most, that halves the player's DashRecovery when
 * activated.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Controllers;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DashTimeReducePerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public DashTimeReducePerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 50
        })
        {
            MaxActiveCount = 1;
            ActivationPriority = 100;
            Rarity = FeatureRarity.Legendary;

        }
        [Inject]
        public PlayerController PlayerController { get; set; }
        public override void Activate()
        {
            // Divides whatever value DashRecovery holds at activation, so the result depends on
            // any change made to it earlier.
            PlayerController.DashRecovery /= 2;
   
        }
    }
}
