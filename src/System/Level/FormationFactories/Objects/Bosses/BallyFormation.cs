/*
 * Builds the Bally boss for five difficulty tiers. Each Generate* method fills a new BallyBossData
 * with health, four firing configurations, a stage interval, a four-value Stages array and a
 * speed, then passes it to Generate. Generate creates the Bally spacecraft with a vertical
 * strafing path, four slots and four weapons from WeaponController. It then applies the lost-form
 * changes to the data and weapons, hands the data to SetData and wraps the spacecraft in a
 * BallySpawner. No method here reads the config argument.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class BallyFormation : IBossFormationFactory
    {
        /// <summary>
        /// Generate asks this controller for four weapons per boss, so it has to be set before any
        /// Generate* call.
        /// </summary>
        [Inject]
        public WeaponController WeaponController { get; set; }
        public int MinLevel { get; } = 1;
        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            return this.GenerateBossData(options, null);
        }
        public string BossName => "Bally";
        public string BossId => "Bally";

        /// <summary>
        /// Builds one Bally from the given data. When isLostForm is true, bossData itself is
        /// modified. Passing the same object in twice would therefore double the speed twice and
        /// halve the fire periods twice.
        /// </summary>
        public IFormationSpawner Generate(BallyBossData bossData, bool isLostForm)
        {
            Bally spacecraft = new Bally()
            {
                Type = SpacecraftType.Boss,
                IsLostSpacecraft = isLostForm,
                EnemyConfiguration = new EnemyConfiguration()
                {
                    Path = new VerticalStrafingPath(new Vector3(15, 0), 0.8f, 0.75f)
                },
                Slots = new Slots(new[]
                {
                    new Slot
                    {
                        // Four slots: a mirrored pair at x plus and minus 0.847, y 2.166, and two
                        // on the centre line at y 2.53 and y 3.
                        X = 0.847f,
                        Y = 2.166f,
                    },
                    new Slot
                    {
                        X = -0.847f,
                        Y = 2.166f,
                    },
                    new Slot
                    {
                        X = 0,
                        Y = 2.53f,
                    },
                    new Slot
                    {
                        X = 0,
                        Y = 3f,
                    }
                }),
                Loadout = new Loadout(new[]
                {
                    WeaponController.GetNewWeapon("Lightning Ball"),
                    WeaponController.GetNewWeapon("FollowBall"),
                    WeaponController.GetNewWeapon("GridCluster"),
                    WeaponController.GetNewWeapon("BallyBall")
                })
            };
            // Index 3 is BallyBall, the fourth entry of the weapon array above. Indexes follow
            // that array's order, so reordering it changes which weapon this line and the
            // lost-form edits reach.
            spacecraft.Loadout[3].NonDestructive = true;
            if (isLostForm)
            {
                // Lost form doubles speed, for example 2 to 4 on Easy, and halves each fire
                // period, for example S2 on Very Easy from 2.5 to 1.25.
                bossData.Speed *= 2;

                // FirePeriod.Value needs each of the four configurations to carry a period. All
                // five tiers set one for S1 to S4.
                bossData.S1FiringConfiguration.FirePeriod = bossData.S1FiringConfiguration.FirePeriod.Value / 2f;
                bossData.S2FiringConfiguration.FirePeriod = bossData.S2FiringConfiguration.FirePeriod.Value / 2f;
                bossData.S3FiringConfiguration.FirePeriod = bossData.S3FiringConfiguration.FirePeriod.Value / 2f;
                bossData.S4FiringConfiguration.FirePeriod = bossData.S4FiringConfiguration.FirePeriod.Value / 2f;
                // Index 2 is GridCluster; its projectiles get speed 4 and lifetime 1 only in lost
                // form. This edits the weapon on the spacecraft, not the boss data.
                spacecraft.Loadout[2].Projectile.Speed = 4 ;
                spacecraft.Loadout[2].Projectile.Lifetime = 1;
            }
            // Called after the lost-form changes, so the adjusted data is what the spacecraft
            // receives.
            spacecraft.SetData(bossData);
            return new BallySpawner(spacecraft);
        }

        /// <summary>
        /// Very Easy has 1900 health. The S1 period of 0.75 is the same in every tier, while S2 to
        /// S4 shorten as tiers rise.
        /// </summary>
        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new BallyBossData
            {
                Health = 1900,
                S1FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 0.75f,
                },
                S2FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.5f,
                },
                S3FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 4.0f,
                },

                S4FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.0f,
                },

                Stage4Interval = 10,
                Stages = new[] { 0.3f, 0.2f, 0.1f, 0.3f },
                Speed = 2,
            };

            return Generate(bossData, options.IsLostFormation);
        }

        /// <summary>
        /// Easy doubles Very Easy's health to 3800 and shortens the S2 to S4 periods, to 2.0, 3.0
        /// and 1.5.
        /// </summary>
        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new BallyBossData
            {
                Health = 3800,
                S1FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 0.75f,
                },
                S2FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.0f,
                },
                S3FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 3.0f,
                },

                S4FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1.5f,
                },

                Stage4Interval = 10,
                Stages = new[] { 0.15f, 0.3f, 0.25f, 0.3f },
                Speed = 2,
            };

            return Generate(bossData, options.IsLostFormation);
        }

        /// <summary>
        /// Medium raises health to 8000 and uses the Stages values 0.1, 0.3, 0.3, 0.3, which Hard
        /// repeats.
        /// </summary>
        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new BallyBossData
            {
                Health = 8000,
                S1FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 0.75f,
                },
                S2FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1.75f,
                },
                S3FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.5f,
                },

                S4FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1.25f,
                },

                Stage4Interval = 10,
                Stages = new[] { 0.1f, 0.3f, 0.3f, 0.3f },
                Speed = 2,
            };

            return Generate(bossData, options.IsLostFormation);
        }

        /// <summary>
        /// Hard keeps Medium's S2 period and Stages but has 18000 health and shorter S3 and S4
        /// periods, 2.0 and 1.
        /// </summary>
        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new BallyBossData
            {
                Health = 18000,
                S1FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 0.75f,
                },
                S2FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1.75f,
                },
                S3FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.0f,
                },

                S4FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1f,
                },

                Stage4Interval = 10,
                Stages = new[] { 0.1f, 0.3f, 0.3f, 0.3f },
                Speed = 2,
            };

            return Generate(bossData, options.IsLostFormation);
        }

        /// <summary>
        /// Very Hard is the only tier with Stage4Interval 8 instead of 10 and speed 3 instead of 2.
        /// In lost form that speed becomes 6.
        /// </summary>
        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new BallyBossData
            {
                Health = 30000,
                S1FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 0.75f,
                },
                S2FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1.75f,
                },
                S3FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 2.0f,
                },

                S4FiringConfiguration = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = 1f,
                },

                Stage4Interval = 8,
                Stages = new[] { 0.1f, 0.3f, 0.4f, 0.2f },
                Speed = 3,
            };

            return Generate(bossData, options.IsLostFormation);
        }
    }
}
