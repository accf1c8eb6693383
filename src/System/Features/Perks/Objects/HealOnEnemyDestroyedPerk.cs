/*
 * Heals the configured spacecraft each time the player destroys an enemy. The amount comes from
 * that enemy's kill points and the perk's active count. Healing icons are then scattered around
 * Config.GameObject and fade toward it. The heal is skipped when no copy is active, when MaxHealth
 * has no value, or when health has already reached it.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.FX;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class HealOnEnemyDestroyedPerk : OnPlayerDestroyedSpacecraftOneTimePerk<SpacecraftFeatureConfig>
    {
        /// <summary>
        /// Offered from availability Level 20 as a rare perk that can be taken twice and can appear
        /// in the first selection.
        /// </summary>
        public HealOnEnemyDestroyedPerk() : base(new PerkAvailabilityConfiguration { Level = 20 })
        {
            Rarity = FeatureRarity.Rare;
            MaxActiveCount = 2;
            IncludeOnInitialSelection = true;
        }

        [Inject]
        public EnemyPointsController EnemyPointsController { get; set; }

        public override void OnEnemyDestroyedByPlayer(SpacecraftView spacecraftView)
        {
            if (ActiveCount <= 0)
            {
                return;
            }

            if (Config.Spacecraft.MaxHealth == null || Config.Spacecraft.Health >= Config.Spacecraft.MaxHealth)
            {
                return;
            }

            var killPoints = EnemyPointsController.GetSpacecraftKillPoints(spacecraftView.Spacecraft);

            // Heal is killPoints × ActiveCount × 0.075; for 4 kill points with two active copies
            // that is 4 × 2 × 0.075 = 0.6 health.
            Config.Spacecraft.Health += killPoints * ActiveCount * 0.075f;

            SpawnIcon<HealingIconView>(spacecraftView, killPoints);
        }

        private void SpawnIcon<T>(SpacecraftView spacecraftView, float killPoints)
            where T : IOToolkit.Views.ViewBase
        {
            // Five icons per kill point, rounded up: 2.3 points gives 5 × 3 = 15 icons. Zero or
            // negative points give no icons, and the division below runs only inside the loop, so
            // it never divides by zero.
            var instanceCount = 5 * Mathf.CeilToInt(killPoints);

            for (var i = 0; i < instanceCount; i++)
            {
                // Icons are spread evenly around a circle: with 15 icons, each sits 24 degrees
                // past the previous one.
                var angle = i * (360.0f / instanceCount);

                var rot = Quaternion.AngleAxis(angle, Vector3.forward);

                // Rotating the unit X vector about Z gives a point at distance 1 from
                // Config.GameObject's position, on the XY plane.
                var dir = rot * new Vector3(1, 0, 0);

                // Each icon copies Config.GameObject's tag and layer, gets a random Z rotation,
                // and fades toward Config.GameObject's transform.
                Controllers.GameObjectController.Instance.Instantiate<T>(new Factories.GameObjectCreatorParams
                {
                    Name = typeof(T).Name,
                    Position = Config.GameObject.transform.position + dir,
                    Rotation = Quaternion.Euler(0, 0, RandomHelpers.Range(-180, 180)),
                    Tag = Config.GameObject.transform.tag,
                    Layer = LayerMask.LayerToName(Config.GameObject.transform.gameObject.layer),
                    Param = new FxIconConfigOptions
                    {
                        Behaviours = FxBehaviours.FadeToTarget,
                        Target = Config.GameObject.transform
                    }
                });
            }
        }
    }
}
