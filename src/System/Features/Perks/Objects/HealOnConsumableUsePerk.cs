/*
 * Heals the player's spacecraft each time a consumable is used, and draws a ring of healing icons
 * around it. OnConsumableUse is the entry point. It needs at least one active copy and room below
 * MaxHealth; it then raises Health and calls SpawnIcon. SpawnIcon creates the icons through
 * GameObjectController, using the GameObject held in Config.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class HealOnConsumableUsePerk : OnConsumableActivationPerk<SpacecraftFeatureConfig>
    {
        public HealOnConsumableUsePerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 10,
            })
        {
            Rarity = FeatureRarity.Rare;
            MaxActiveCount = 2;
            IncludeOnInitialSelection = true;
        }

        public override void OnConsumableUse(IConsumable consumable)
        {
            // With zero active copies the event is ignored, so no heal and no icons.
            if (ActiveCount <= 0)
            {
                return;
            }

            // If MaxHealth is null the pattern test fails and nothing happens. Otherwise current
            // health must be strictly below the maximum.
            if (Config.Spacecraft.MaxHealth is float maxHealth && Config.Spacecraft.Health < maxHealth)
            {
                // The heal scales with copies: one copy adds 15, two add 30.
                Config.Spacecraft.Health += 15 * ActiveCount;
                this.SpawnIcon<HealingIconView>();
            }
        }
        
        private void SpawnIcon<T>() where T : ViewBase
        {
            // Uses thirty icons. Because 360 divides evenly by 30, the integer angle i*360/loops
            // is exactly 12*i, giving 0, 12, up to 348 degrees.
            var loops = 30;
            for (int i=0; i<loops; i++)
            {
                var rotation = Quaternion.AngleAxis(i*360/ loops, Vector3.forward);
                // Rotating the 1.3-unit x offset places each icon 1.3 units from the ship's
                // position, spaced evenly around it.
                var offset = rotation * new Vector3(1.3f, 0, 0);

                // Each icon copies the ship's tag and layer, gets a random z spin, and fades
                // toward the ship's transform.
                GameObjectController.Instance.Instantiate<T>(new GameObjectCreatorParams
                {
                    Name = typeof(T).Name,
                    Position = Config.GameObject.transform.position + offset,
                    Rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(-180, 180)),
                    Tag = Config.GameObject.transform.tag,
                    Layer = LayerMask.LayerToName(Config.GameObject.transform.gameObject.layer),
                    Param = new FxIconConfigOptions
                    {
                        Behaviours = FxBehaviours.FadeToTarget,
                        Target = Config.GameObject.transform,
                    },
                });
            }
        }
    }
}
