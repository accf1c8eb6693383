using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Grows (sign 1) or shrinks (sign -1) the player's spacecraft by a fifth per stacked count.
    /// </summary>
    public abstract class SpacecraftScalingPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private const float ScalePerCount = 0.2f;
        private const float ScaleTime = 0.5f;

        private readonly int _sign;
        private int _appliedCount;

        protected SpacecraftScalingPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int sign)
            : base(perkAvailabilityConfiguration)
        {
            _sign = sign;
        }

        public override void Activate()
        {
            Remove();
            _appliedCount = ActiveCount;
            PerkHelpers.IncreaseSpacecraftScale(Config.Spacecraft, ScalePerCount * _appliedCount, _sign, ScaleTime);
            IsActive = true;
            RescaleShip();
        }

        public override void Deactivate()
        {
            base.Deactivate();
            Remove();
            RescaleShip();
        }

        /// <summary>
        /// A ship in the level starts its lerp again, to the new scale; a ship spawned later takes
        /// it as it starts.
        /// </summary>
        private void RescaleShip()
        {
            var scale = Config != null && Config.GameObject != null ? Config.GameObject.GetComponent<SpacecraftScaleBehaviour>() : null;
            if (scale != null)
            {
                scale.Reset();
            }
        }

        private void Remove()
        {
            if (_appliedCount == 0) return;
            PerkHelpers.IncreaseSpacecraftScale(Config.Spacecraft, ScalePerCount * _appliedCount, -_sign, ScaleTime);
            _appliedCount = 0;
        }
    }
}
