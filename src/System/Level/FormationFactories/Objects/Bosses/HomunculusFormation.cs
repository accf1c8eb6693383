/*
 * Defines five Homunculus difficulty presets and the factory that turns a preset into a boss. Each
 * Generate method makes a fresh preset, builds the boss with GenerateBoss and wraps it in a
 * HomunculusSpawner. GenerateBoss sets health, computes stages, creates three heads owned by the
 * boss, halves firing periods in lost mode, and then arms each head through ConfigureHead. Index
 * 0, 1 and 2 of the per-head arrays belong to heads 1, 2 and 3.
 */
namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
    using Assets.Scripts.System.Controllers;
    using Assets.Scripts.System.Helpers;
    using Assets.Scripts.System.Level.FormationsSpawner;
    using Assets.Scripts.System.Models;
    using Assets.Scripts.System.Models.Bosses;
    using Assets.Scripts.System.Models.Spacecraft;
    using Assets.Scripts.System.Models.Weapons;
    using Assets.Scripts.System.Modules.Weapons;
    using global::System.Collections.Generic;
    using UnityEngine;
    public class HomunculusConfig
    {
        /// <summary>
        /// Fractions passed to CalculateStages. In every preset here the seven values add up to 1.
        /// </summary>
        public float[] HealthStages { get; set; }

        public int Health { get; set; }

        /// <summary>
        /// FireSingle and HeadsFiringPeriod need at least three entries, because GenerateBoss reads
        /// indexes 0 to 2.
        /// </summary>
        public bool[] FireSingle { get; set; }
        public float[] HeadsFiringPeriod { get; set; }
        /// <summary>
        /// Used only by head 2.
        /// </summary>
        public float Head2IdleTime { get; set; }
    }

    public class HomunculusVeryEasyConfig : HomunculusConfig
    {
        public HomunculusVeryEasyConfig()
        {
            HealthStages = new float[] { .04f, .06f, .15f, .1f, .125f, .125f, .4f };
            Health = 2133;
            FireSingle = new[] { true, false, true };
            HeadsFiringPeriod = new[] { 1.75f, .75f, 2f };
            Head2IdleTime = 1.5f;
        }
    }

    public class HomunculusEasyConfig : HomunculusConfig
    {
        public HomunculusEasyConfig()
        {
            HealthStages = new float[] { .04f, .06f, .15f, .1f, .125f, .125f, .4f };
            Health = 6_400;
            FireSingle = new[] { true, false, true };
            HeadsFiringPeriod = new[] { 1.75f, .75f, 2f };
            Head2IdleTime = 1.5f;
        }
    }
    public class HomunculusMediumConfig : HomunculusConfig
    {
        public HomunculusMediumConfig()
        {
            HealthStages = new float[] { .04f, .06f, .1f, .125f, .1f, .125f, .45f };
            Health = 16_500;
            FireSingle = new[] { true, false, true };
            HeadsFiringPeriod = new[] { 1.25f, .7f, 1.25f };
            Head2IdleTime = 1.3f;
        }
    }

    public class HomunculusHardConfig : HomunculusConfig
    {
        public HomunculusHardConfig()
        {
            HealthStages = new float[] { .04f, .06f, .1f, .125f, .1f, .125f, .45f };
            Health = 26_000;
            FireSingle = new[] { true, false, true };
            HeadsFiringPeriod = new[] { 1.0f, .7f, 1.0f };
            Head2IdleTime = 1.1f;
        }
    }

    public class HomunculusVeryHardConfig : HomunculusConfig
    {
        public HomunculusVeryHardConfig()
        {
            // Compared with Hard, the first two stages are halved and the last stage grows to half
            // of the total.
            HealthStages = new float[] { .02f, .03f, .1f, .125f, .1f, .125f, .5f };
            Health = 33_000;
            FireSingle = new[] { true, false, true };
            HeadsFiringPeriod = new[] { 1f, .5f, .8f };
            Head2IdleTime = .9f;
        }
    }

    public class HomunculusFormation : IBossFormationFactory
    {
        public HomunculusFormation()
        {
        }

        [Inject]
        public WeaponController WeaponController { get; set; }
        public int MinLevel { get { return 5; } }
        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            return BossFormationHelpers.GenerateBossData(this, options, null);
        }

        private Models.Bosses.Homunculus GenerateBoss(HomunculusConfig config, bool lostMode)
        {
            var boss = new Models.Bosses.Homunculus
            {
                Name = "Homunculus",
                Type = SpacecraftType.Boss,
                IsLostSpacecraft = lostMode
            };

            // Health is set before the heads are created, because CreateHead reads boss.Health.
            SpacecraftHelpers.SetHealth(boss, config.Health);

            boss.CalculateStages(config.HealthStages);

            // Heads are numbered 1 to 3 through PartNumber, in the same order as the config
            // arrays.
            var head1 = CreateHead(boss);
            head1.PartNumber = 1;

            var head2 = CreateHead(boss);
            head2.PartNumber = 2;

            var head3 = CreateHead(boss);
            head3.PartNumber = 3;

            if (lostMode)
            {
                // The periods are halved in place. Example: 1.75 becomes 0.875. The preset is new
                // for every Generate call, so the halving does not build up across fights.
                for (int i = 0; i < config.HeadsFiringPeriod.Length; i++)
                {
                    config.HeadsFiringPeriod[i] /= 2.0f;
                }
            }

            // Head 1 is unrotated at (-3, 3) and uses config index 0.
            ConfigureHead("Philosopher Stone", head1, new Vector3(-3, 3), Quaternion.identity,
                new EnemyFiringConfiguration
                {
                    FireSingle = config.FireSingle[0],
                    FirePeriod = config.HeadsFiringPeriod[0],
                });

            // Head 2 is rotated 180 degrees. It is the only head with an idle time and a custom
            // slot offset.
            ConfigureHead("Philosopher Stone", head2, new Vector3(-4, -3.5f), Quaternion.Euler(0, 0, 180),
                new EnemyFiringConfiguration
                {
                    FireSingle = config.FireSingle[1],
                    FirePeriod = config.HeadsFiringPeriod[1],
                    IdleTime = config.Head2IdleTime
                }, new Slot
                {
                    X = .182f
                });

            // Head 3 is rotated 90 degrees and uses the shotgun weapon.
            ConfigureHead("Philosopher Stone Shotgun", head3, new Vector3(-5, 0), Quaternion.Euler(0, 0, 90),
                new EnemyFiringConfiguration
                {
                    FireSingle = config.FireSingle[2],
                    FirePeriod = config.HeadsFiringPeriod[2],
                });

            boss.Heads = new List<HomunculusPart>(new[] { head1, head2, head3 });

            return boss;
        }

        private void ConfigureHead(string weapon, HomunculusPart head, Vector3 offset, Quaternion rotation, EnemyFiringConfiguration firingConfig, Slot s = null)
        {
            // A head without a given slot gets a default Slot.
            s = s == null ? new Slot() : s;

            // The 3.5 second initial delay overrides whatever the caller set.
            firingConfig.InitialFireDelay = 3.5f;
            // The head receives a new EnemyConfiguration holding its offset and rotation. Its
            // Weapons entry is filled at the end of this method.
            head.EnemyConfiguration = new EnemyConfiguration()
            {
                Point = offset,
                Quaternion = rotation,
            };
            // One weapon instance goes into both Arsenal and Loadout, and the same slot object
            // into both Arsenal and Slots.
            var stoneShotgun = WeaponController.GetNewWeapon(weapon);
            head.Arsenal.Add(new WeaponSlot { Slot = s, Weapon = stoneShotgun });
            head.Slots = new Slots { s };
            head.Loadout.Add(stoneShotgun);
            head.EnemyFiringConfiguration = firingConfig;
            head.EnemyConfiguration.Weapons = new SpacecraftWeapon[] { new SpacecraftWeapon { Type = WeaponType.Cannon, Count = 1 } };
        }

        private HomunculusPart CreateHead(Models.Bosses.Homunculus boss)
        {
            var head = new HomunculusPart(boss)
            {
                PartType = Scenes.Levels.Views.Bosses.HomunculusPartType.Head,
                EnemyConfiguration = new EnemyConfiguration
                {
                    DamageOnContact = new DamageOnContactBehaviour()
                },
                Speed = 1
            };

            // Each head gets boss.Health times 100. For example, a boss health of 2133 gives
            // 213,300.
            SpacecraftHelpers.SetHealth(head, boss.Health * 100);

            return head;
        }
        public string BossName
        {
            get { return "Homunculus"; }
        }
        public string BossId
        {
            get { return "Homunculus"; }
        }

        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new HomunculusSpawner(GenerateBoss(new HomunculusVeryEasyConfig(), options.IsLostFormation));
        }

        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new HomunculusSpawner(GenerateBoss(new HomunculusEasyConfig(), options.IsLostFormation));
        }

        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new HomunculusSpawner(GenerateBoss(new HomunculusMediumConfig(), options.IsLostFormation));
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new HomunculusSpawner(GenerateBoss(new HomunculusHardConfig(), options.IsLostFormation));
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new HomunculusSpawner(GenerateBoss(new HomunculusVeryHardConfig(), options.IsLostFormation));
        }
    }
}
