/*
 * Activate fetches the DroneModule on Config.GameObject, adding one if it is missing. It then sets
 * the module's multiplier from this perk's Multiplier and ActiveCount, and resets the module.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Drone;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    public class DroneMultiplierPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        protected DroneMultiplierPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int multiplier) : base(perkAvailabilityConfiguration)
        {
            Multiplier = multiplier;
        }

        public int Multiplier { get; private set; }

        protected DroneModule DroneModule;

        public override void Activate()
        {
            DroneModule = Config.GameObject.GetComponent<DroneModule>() ?? Config.GameObject.AddComponent<DroneModule>();
            // Each active copy adds Multiplier − 1: Multiplier 3 with two copies gives (3 − 1) × 2
            // + 1 = 5, and zero copies give 1.
            DroneModule.Multiplier = ((Multiplier - 1) * ActiveCount) + 1;
            DroneModule.RuntimeReset();
        }
    }
}
