/*
 * Builds the Mirror boss for each difficulty tier and returns it wrapped in a MirrorSpawner.
 * Create records whether the level is endless, then passes itself to
 * BossFormationHelpers.GenerateBossData. Each GenerateVeryEasy…GenerateVeryHard method fills a
 * MirrorBossData with fixed numbers, sets LostForm from the options and calls Generate. Generate
 * reads the endless flag that Create stored, so Create must run first on the same instance for
 * that flag to match the current level. Generate also turns on the camera flip perk outside
 * endless mode, swaps in a fixed profile for lost forms, and gives the boss the player's own
 * arsenal and slots.
 */
using System;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class MirrorFormation : IBossFormationFactory
    {
        /// <summary>
        /// Filled by injection; Generate reads the player's spacecraft through it, so it must be
        /// set before any Generate call.
        /// </summary>
        [Inject]
        public PlayerController PlayerController { get; set; }
        
        [Inject]
        public WeaponController WeaponController { get; set; }

        public int MinLevel => 8;

        /// <summary>
        /// Injected perk that Generate touches only on non-endless levels, so there it must be set
        /// before Generate runs.
        /// </summary>
        [Inject]
        public CameraFlipPerk CameraFlipPerk { get; set; }

        /// <summary>
        /// Written only by Create and read by Generate. It is false until Create first runs, and it
        /// keeps the previous level's value if a Generate method is reached without a fresh Create.
        /// </summary>
        private bool _isEndless;

        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            _isEndless = options.LevelDetails.IsEndless;
            return BossFormationHelpers.GenerateBossData(this, options, null);
        }

        /// <summary>
        /// bossData is dereferenced at once, so it must not be null; its fields are changed in
        /// place unless the lost-form branch replaces the whole object.
        /// </summary>
        public IFormationSpawner Generate(MirrorBossData bossData)
        {
            // Set before the lost-form branch. That branch builds a new object and sets IsEndless
            // on it again, so both paths carry the flag.
            bossData.IsEndless = _isEndless;
            if (!_isEndless)
            {
                // Outside endless mode each Generate call turns the flip on and raises ActiveCount
                // by one, so two Mirrors generated for one level leave ActiveCount two higher.
                CameraFlipPerk.ActivateFlip();
                CameraFlipPerk.ActiveCount++;
            }
            
            // The lost form throws away the difficulty's settings and keeps only Health and the
            // endless and lost flags, so every lost mirror fights the same way at that health.
            if (bossData.LostForm)
            {
                // Example: a lost Mirror from GenerateVeryEasy keeps its 300 Health but fires from
                // distance 6 with six shield drones, where that tier had 3 and 1. Against
                // GenerateVeryHard this profile shares the stages, dash intervals and firing, but
                // has higher RadialFactor in the first two stages, higher MultiFactor in the
                // second, and more homing drones, shield drones and healing rays.
                bossData = new MirrorBossData
                {
                    DistanceToPlayerToFire = 6,
                    Health = bossData.Health,
                    IsEndless = _isEndless,
                    LostForm = true,
                    Stages = new[]
                    {
                        0.3f, 0.2f, 0.35f, 0.15f
                    },
                    DashIntervalStart = 0.4f,
                    DashIntervalEnd = 0.1f,
                    RadialFactor = new[] { 2, 3, 4, 4 },
                    MultiFactor = new[] { 0, 4, 4, 4 },
                    HealingDronesOnFinalStage = 6,
                    DroneHealthPercentage = 0.2f,
                    HomingDronesOnStage3 = 4,
                    ShieldDronesOnStage2 = 6,
                    HealingDroneRays = 7,
                    EnemyFiringConfiguration = new EnemyFiringConfiguration()
                    {
                        InitialFireDelay = 1,
                        FirePeriod = new Interval(2, 4),
                        FireSingle = false,
                        IdleTime = new Interval(1, 2),
                    }
                };
            }
            
            // The Mirror starts on a MockPath at (12, 0) and takes Arsenal and Slots from the
            // player's current spacecraft, so PlayerController.Spacecraft must exist when the boss
            // is generated.
            var mirror = new Mirror
            {
                Type = SpacecraftType.Boss,
                IsLostSpacecraft = bossData.LostForm,
                EnemyConfiguration = new EnemyConfiguration
                {
                    Path = new MockPath(new Vector2(12f,0))
                },
                Arsenal = PlayerController.Spacecraft.Arsenal,
                Slots = PlayerController.Spacecraft.Slots,
            };
            // SetData runs first and EnemyFiringConfiguration is assigned after it, so this
            // assignment wins over anything SetData may write to the same property.
            mirror.SetData(bossData);
            mirror.EnemyFiringConfiguration = bossData.EnemyFiringConfiguration;

            return new MirrorSpawner(mirror);
        }

        public string BossName => "Mirror";

        public string BossId => "Mirror";

        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // In every tier here the four Stages entries sum to 1 (0.25 × 4 here, 0.15 + 0.3 +
            // 0.25 + 0.3 in medium), and RadialFactor and MultiFactor hold one entry per stage.
            var bossData = new MirrorBossData
            {
                DistanceToPlayerToFire = 3,
                Health = 300,
                Stages = new[]
                {
                    0.25f, 0.25f, 0.25f, 0.25f
                },
                DashIntervalStart = 0.8f,
                DashIntervalEnd = 0.4f,
                RadialFactor = new[] { 0, 2, 3, 3 },
                MultiFactor = new[] { 0, 2, 3, 3 },
                HealingDronesOnFinalStage = 3,
                DroneHealthPercentage = 0.1f,
                HomingDronesOnStage3 = 2,
                ShieldDronesOnStage2 = 1,
                HealingDroneRays = 1,
                EnemyFiringConfiguration = new EnemyFiringConfiguration()
                {
                    InitialFireDelay = 1,
                    FirePeriod = new Interval(1, 4),
                    FireSingle = false,
                    IdleTime = new Interval(1, 4),
                }
            };

            // LostForm is set after the tier's data is built, so a lost Mirror still carries this
            // tier's Health (300) into Generate before the rest is replaced.
            bossData.LostForm = options.IsLostFormation;
            return Generate(bossData);
        }
        /// <summary>
        /// Same as the very easy tier except Health 500 and two healing drone rays instead of one.
        /// </summary>
        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new MirrorBossData
            {
                DistanceToPlayerToFire = 3,
                Health = 500,
                Stages = new[]
                {
                    0.25f, 0.25f, 0.25f, 0.25f
                },
                DashIntervalStart = 0.8f,
                DashIntervalEnd = 0.4f,
                RadialFactor = new[] { 0, 2, 3, 3 },
                MultiFactor = new[] { 0, 2, 3, 3 },
                HealingDronesOnFinalStage = 3,
                DroneHealthPercentage = 0.1f,
                HomingDronesOnStage3 = 2,
                ShieldDronesOnStage2 = 1,
                HealingDroneRays = 2,
                EnemyFiringConfiguration = new EnemyFiringConfiguration()
                {
                    InitialFireDelay = 1,
                    FirePeriod = new Interval(1, 4),
                    FireSingle = false,
                    IdleTime = new Interval(1, 4),
                }
            };

            bossData.LostForm = options.IsLostFormation;
            return Generate(bossData);

        }

        /// <summary>
        /// Raises Health to 650 and shortens the dash intervals to 0.6 and 0.2. Adds one more
        /// healing, homing and shield drone than easy, and uses FirePeriod Interval(1, 3) with
        /// IdleTime Interval(0, 4).
        /// </summary>
        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new MirrorBossData
            {
                DistanceToPlayerToFire = 3,
                Health = 650,
                Stages = new[]
                {
                    0.15f, 0.3f, 0.25f, 0.3f
                },
                DashIntervalStart = 0.6f,
                DashIntervalEnd = 0.2f,
                RadialFactor = new[] { 0, 2, 3, 3 },
                MultiFactor = new[] { 0, 2, 3, 4 },
                HealingDronesOnFinalStage = 4,
                DroneHealthPercentage = 0.1f,
                HomingDronesOnStage3 = 3,
                ShieldDronesOnStage2 = 2,
                HealingDroneRays = 2,
                EnemyFiringConfiguration = new EnemyFiringConfiguration()
                {
                    InitialFireDelay = 1,
                    FirePeriod = new Interval(1, 3),
                    FireSingle = false,
                    IdleTime = new Interval(0, 4),
                }
            };
            
            bossData.LostForm = options.IsLostFormation;
            return Generate(bossData);
        }
        /// <summary>
        /// Health 1000 with dash intervals 0.4 and 0.1. FirePeriod and IdleTime use the
        /// single-argument Interval(2), where the lower tiers pass two bounds.
        /// </summary>
        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new MirrorBossData
            {
                DistanceToPlayerToFire = 3,
                Health = 1000,
                Stages = new[]
                {
                    0.15f, 0.2f, 0.35f, 0.3f
                },
                DashIntervalStart = 0.4f,
                DashIntervalEnd = 0.1f,
                RadialFactor = new[] { 0, 2, 4, 4 },
                MultiFactor = new[] { 0, 2, 3, 4 },
                HealingDronesOnFinalStage = 6,
                DroneHealthPercentage = 0.15f,
                HomingDronesOnStage3 = 3,
                ShieldDronesOnStage2 = 3,
                HealingDroneRays = 3,
                EnemyFiringConfiguration = new EnemyFiringConfiguration()
                {
                    InitialFireDelay = 1,
                    FirePeriod = new Interval(2),
                    FireSingle = false,
                    IdleTime = new Interval(2),
                }
            };

            bossData.LostForm = options.IsLostFormation;
            return Generate(bossData);
        } 
        
        /// <summary>
        /// Health 1500. This is the only tier here with DistanceToPlayerToFire 6, a value it shares
        /// with the lost-form profile.
        /// </summary>
        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var bossData = new MirrorBossData
            {
                DistanceToPlayerToFire = 6,
                Health = 1500,
                Stages = new[]
                {
                    0.3f, 0.2f, 0.35f, 0.15f
                },
                DashIntervalStart = 0.4f,
                DashIntervalEnd = 0.1f,
                RadialFactor = new[] { 0, 2, 4, 4 },
                MultiFactor = new[] { 0, 3, 4, 4 },
                HealingDronesOnFinalStage = 6,
                DroneHealthPercentage = 0.2f,
                HomingDronesOnStage3 = 3,
                ShieldDronesOnStage2 = 5,
                HealingDroneRays = 5,
                EnemyFiringConfiguration = new EnemyFiringConfiguration()
                {
                    InitialFireDelay = 1,
                    FirePeriod = new Interval(2,4),
                    FireSingle = false,
                    IdleTime = new Interval(1,2),
                }
            };
            bossData.LostForm = options.IsLostFormation;
            return Generate(bossData);
        }
    }
}
