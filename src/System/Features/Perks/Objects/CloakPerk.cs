/*
 * Turns cloaking on for the spacecraft's view when activated and off on deactivation; its
 * availability config sets level 30 and it stacks no higher than 1.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    /// <summary>
    /// Cloaks the player's spacecraft for the level.
    /// </summary>
    public class CloakPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public CloakPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 30
        })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Epic;
        }

        public override void Activate()
        {
            Config.GameObject.GetComponent<SpacecraftView>().SetCloaking(true);
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            // The spacecraft object may already be destroyed; Unity's overloaded bool check then
            // skips the view lookup instead of throwing.
            if (!Config.GameObject) return;
            var view = Config.GameObject.GetComponent<SpacecraftView>();
            if (view) view.SetCloaking(false);
        }
    }
}
