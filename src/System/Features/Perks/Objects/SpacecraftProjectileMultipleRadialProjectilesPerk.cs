using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// The player's weapons also fire in this many directions around the ship. The steps of the
    /// chain activate from the lowest up, so the highest one picked holds.
    /// </summary>
    public abstract class SpacecraftProjectileMultipleRadialProjectilesPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly int _directions;

        protected SpacecraftProjectileMultipleRadialProjectilesPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int directions)
            : base(perkAvailabilityConfiguration)
        {
            _directions = directions;
        }

        public override void Activate()
        {
            var weapons = Config.GameObject.GetComponent<WeaponsModuleView>();
            if (weapons == null) return;
            weapons.RadialFactor = _directions;
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            var weapons = Config.GameObject ? Config.GameObject.GetComponent<WeaponsModuleView>() : null;
            if (weapons != null) weapons.RadialFactor = 0;
        }
    }
}
