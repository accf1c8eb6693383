using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// The player's weapons fire this many projectiles per shot. The steps of the chain activate
    /// from the lowest up, so the highest one picked holds.
    /// </summary>
    public abstract class SpacecraftProjectileMultipleProjectilesPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly int _projectiles;

        protected SpacecraftProjectileMultipleProjectilesPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int projectiles)
            : base(perkAvailabilityConfiguration)
        {
            _projectiles = projectiles;
        }

        public override void Activate()
        {
            var weapons = Config.GameObject.GetComponent<WeaponsModuleView>();
            if (weapons == null) return;
            weapons.ProjectilesMultiplier = _projectiles;
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            var weapons = Config.GameObject ? Config.GameObject.GetComponent<WeaponsModuleView>() : null;
            if (weapons != null) weapons.ProjectilesMultiplier = 1;
        }
    }
}
