/*
 * Describes the Hive boss: a per-difficulty table of staged values, the boss spacecraft built from
 * that table, and two fixed Hive-type spacecraft templates, one an aiming turret and one with no
 * enemy model. The constructor picks the table first because SetSpacecraft reads its Health. It
 * then sets NumberOfStages before CurrentStage because the stage setter checks against it.
 * Assigning CurrentStage copies that stage's threshold, spawn delay, speed and firing setup out of
 * the table into properties that only this class can set. DamagePerLarvaKill and SingleHealth are
 * instead read from the table on every access.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using strange.extensions.injector.api;
using Slot = Assets.Scripts.System.Models.Spacecraft.Slot;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.TurretBoss
{
    /// <summary>
    /// Stage state lives in _currentStage plus the copied properties, and everything else is looked
    /// up in _difficulty, so that table must be set before any member is read.
    /// </summary>
    public class HiveBossData : BossData
    {
        /// <summary>
        /// Every stage array in this table is indexed by stage number, so each must hold at least
        /// HealthStages.Length entries.
        /// </summary>
        public IHiveBossDifficulty _difficulty;

        /// <summary>
        /// health is used only for BossDifficulty.Lost, where it becomes the boss's starting and
        /// initial health; the other difficulties take 100 from their table, and Lost with the
        /// default 0 starts the boss at 0 health.
        /// </summary>
        public HiveBossData(BossDifficulty difficulty, int health = 0)
        {
            SetDifficulty(difficulty, health);
            SetSpacecraft();
            // Every shown table has three thresholds, so this gives 3 stages with indices 0 to 2.
            NumberOfStages = _difficulty.HealthStages.Length;
            // Setting stage 0 through the property rather than the field loads the first stage's
            // values; for example, Medium gives threshold 75, spawn delay 6, speed 2.75 and a fire
            // period of 4.65.
            CurrentStage = 0;
        }

        /// <summary>
        /// Builds a new instance on every read, so a caller can change the result without touching
        /// later copies: one slot at the origin, one W.A.S.P. weapon in that slot, turning at
        /// angular speed 25 to face the player, rotated 90 degrees and not playable.
        /// </summary>
        public static Spacecraft Simple
        {
            get
            {
                return new Spacecraft
                {
                    Name = "HiveSimple",
                    Type = SpacecraftType.Hive,
                    Slots = new Slots
                    {
                        new Slot
                        {
                            X = 0,
                            Y = 0
                        }
                    },
                    EnemyConfiguration = new EnemyConfiguration
                    {
                        Model = EnemyModel.Turret,
                        SubModel = EnemySubModel.AimingTurret,
                        Turret = new TurretBehaviour
                        {
                            TurretWeapons = new TurretSpacecraftWeapon[]
                            {
                                new TurretSpacecraftWeapon
                                {
                                    Count = 1,
                                    WeaponName = "W.A.S.P.",
                                    Slots = new Slots
                                    {
                                        new Slot
                                        {
                                            X = 0,
                                            Y = 0
                                        }
                                    }
                                }
                            },
                            Rotation = new RotationBehaviour
                            {
                                AngularSpeed = 25,
                                LookAtPlayer = true
                            }
                        },
                        RotationDegrees = 90
                    },
                    NotPlayable = true
                };
            }
        }

        /// <summary>
        /// Also built fresh on each read; it has no slots and no enemy model, and keeps only the
        /// Hive type, the 90 degree rotation and the not-playable flag.
        /// </summary>
        public static Spacecraft Larva
        {
            get
            {
                return new Spacecraft
                {
                    Name = "HiveLarva",
                    Type = SpacecraftType.Hive,
                    EnemyConfiguration = new EnemyConfiguration
                    {
                        Model = EnemyModel.None,
                        SubModel = EnemySubModel.None,
                        RotationDegrees = 90
                    },
                    NotPlayable = true
                };
            }
        }

        /// <summary>
        /// The threshold from HealthStages for the current stage; in every shown table it falls
        /// from stage to stage and ends at 0.
        /// </summary>
        public int NextHealthThreshold { get; private set; }
        public float SpawnDelay { get; private set; }
        public float Speed { get; private set; }
        /// <summary>
        /// Forwarded rather than copied, so a change to the table's DamagePerLarvaKill, such as the
        /// one the Lost case makes, shows here at once.
        /// </summary>
        public float DamagePerLarvaKill { get { return _difficulty.DamagePerLarvaKill; } }
        public int SingleHealth { get { return _difficulty.SingleHealth; } }
        public EnemyFiringConfiguration EnemyFiringConfiguration { get; private set; }

        public List<IFormationFactory> _hiveFormations;
        
        private int _currentStage;
        /// <summary>
        /// Changing the stage is the only way the four copied properties update.
        /// </summary>
        public int CurrentStage
        {
            get { return _currentStage; }
            set 
            { 
                _currentStage = value;

                // A value past the last index still sets _currentStage but leaves the previous
                // stage's values in place: with 3 stages, setting 3 keeps stage 2's numbers. A
                // negative value passes this check, and the array reads then throw
                // IndexOutOfRangeException.
                if (value <= NumberOfStages-1)
                {
                    NextHealthThreshold = _difficulty.HealthStages[value];
                    SpawnDelay = _difficulty.SpawnDelays[value];
                    Speed = _difficulty.Speeds[value];
                    EnemyFiringConfiguration = _difficulty.EnemyFiringConfigurations[value];
                }
            }
        }

        /// <summary>
        /// Replaces the base class's Spacecraft with the boss craft, and Health and InitialHealth
        /// start equal.
        /// </summary>
        void SetSpacecraft()
        {
            this.Spacecraft = new Spacecraft()
            {
                Name = "TheHive",
                DisplayName = "The Hive",
                Type = SpacecraftType.Boss,
                Health = _difficulty.Health,
                // The larva kills' stage check reads the health as a share of this.
                InitialHealth = _difficulty.Health
            };
        }

        /// <summary>
        /// A BossDifficulty value not listed here leaves _difficulty as it was, which during the
        /// constructor is null, so the SetSpacecraft call that follows throws
        /// NullReferenceException.
        /// </summary>
        void SetDifficulty(BossDifficulty difficulty, int health)
        {
            switch (difficulty)
            {
                case BossDifficulty.VeryEasy:
                    _difficulty = new HiveBossVeryEasy();
                    break;
                case BossDifficulty.Easy:
                    _difficulty = new HiveBossEasy();
                    break;
                case BossDifficulty.Medium:
                    _difficulty = new HiveBossMedium();
                    break;
                case BossDifficulty.Hard:
                    _difficulty = new HiveBossHard();
                    break;
                case BossDifficulty.VeryHard:
                    _difficulty = new HiveBossVeryHard();
                    break;
                case BossDifficulty.Lost:
                    var previousDifficulty = _difficulty;
                    var lostDifficulty = new HiveBossLost(health);
                    // When a table was already chosen, Lost takes 1.5 times that table's larva
                    // kill damage, so VeryHard's 3 becomes 4.5; with no earlier table, Lost keeps
                    // its own 4.
                    if (previousDifficulty != null)
                        lostDifficulty.DamagePerLarvaKill = previousDifficulty.DamagePerLarvaKill * 1.5f;
                    _difficulty = lostDifficulty;
                    break;
            }
        }

        /// <summary>
        /// The lowest tier has 100 health and thresholds 70, 30, 0. Its spawn delays, speeds and
        /// fire periods tighten with each stage, for example fire periods of 5, 4.75 and 4.5.
        /// </summary>
        private class HiveBossVeryEasy : IHiveBossDifficulty
        {
            public HiveBossVeryEasy()
            {
                SpawnDelays = new[] {6.5f, 6f, 5f};
                Speeds = new[] {2.25f, 2.5f, 2.75f};
                Health = 100;
                SingleHealth = 15;
                DamagePerLarvaKill = 5f;

                EnemyFiringConfigurations = new[]
                {
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 5f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.75f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.5f
                    }
                };
            }

            /// <summary>
            /// A new array is built on each read, so writing into the returned array changes
            /// nothing stored.
            /// </summary>
            public int[] HealthStages
            {
                get { return new[] {70, 30, 0}; }
            }

            public float[] SpawnDelays { get; private set; }

            public float[] Speeds { get; private set; }

            public int Health { get; private set; }

            public int SingleHealth { get; private set; }

            public float DamagePerLarvaKill { get; private set; }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// Same values as VeryEasy except for the lower thresholds 35, 15, 0, which are stored once
        /// rather than rebuilt on each read.
        /// </summary>
        private class HiveBossEasy : IHiveBossDifficulty
        {
            public HiveBossEasy()
            {
                HealthStages = new[] {35, 15, 0};

                SpawnDelays = new[] {6.5f, 6f, 5f};
                Speeds = new[] {2.25f, 2.5f, 2.75f};
                Health = 100;
                SingleHealth = 15;
                DamagePerLarvaKill = 5f;

                EnemyFiringConfigurations = new[]
                {
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 5f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.75f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.5f
                    }
                };
            }

            public int[] HealthStages { get; private set; }

            public float[] SpawnDelays { get; private set; }

            public float[] Speeds { get; private set; }

            public int Health { get; private set; }

            public int SingleHealth { get; private set; }

            public float DamagePerLarvaKill { get; private set; }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// Only the firing setups are stored; every other value comes from a getter that returns a
        /// constant or a fresh array, so none of them can be changed on an instance.
        /// </summary>
        private class HiveBossMedium : IHiveBossDifficulty
        {
            public HiveBossMedium()
            {
                EnemyFiringConfigurations = new[]
                {
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.65f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.4f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 2f,
                        FirePeriod = 4.15f
                    }
                };
            }

            public int[] HealthStages
            {
                get { return new[] {75, 40, 0}; }
            }

            public float[] SpawnDelays
            {
                get { return new[] {6f, 5.5f, 4.75f}; }
            }

            public float[] Speeds
            {
                get { return new[] {2.75f, 3f, 3.25f}; }
            }

            public int Health
            {
                get { return 100; }
            }

            public int SingleHealth
            {
                get { return 39; }
            }

            public float DamagePerLarvaKill
            {
                get { return 4f; }
            }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// Faster spawns and speeds than Medium, thresholds 80, 50, 0 and SingleHealth 60, with
        /// initial fire delays that drop to 1 in the last stage.
        /// </summary>
        private class HiveBossHard : IHiveBossDifficulty
        {
            public HiveBossHard()
            {
                EnemyFiringConfigurations = new[]
                {
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 1.5f,
                        FirePeriod = 4f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 1.5f,
                        FirePeriod = 3.8f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 1f,
                        FirePeriod = 3.5f
                    }
                };

                HealthStages = new[] {80, 50, 0};

                SpawnDelays = new[] {5f, 4.5f, 4f};
                Speeds = new[] {3.4f, 3.6f, 3.8f};
                Health = 100;
                SingleHealth = 60;
                DamagePerLarvaKill = 4f;
            }

            public int[] HealthStages { get; private set; }

            public float[] SpawnDelays { get; private set; }

            public float[] Speeds { get; private set; }

            public int Health { get; private set; }

            public int SingleHealth { get; private set; }

            public float DamagePerLarvaKill { get; private set; }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// Like Hard but with shorter spawn delays and fire periods, so the last stage fires every
        /// 2.5 after an initial 0.8, and with 3 damage per larva kill.
        /// </summary>
        private class HiveBossVeryHard : IHiveBossDifficulty
        {
            public HiveBossVeryHard()
            {
                EnemyFiringConfigurations = new[]
                {
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 1f,
                        FirePeriod = 3.2f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 1f,
                        FirePeriod = 3f
                    },
                    new EnemyFiringConfiguration
                    {
                        FireSingle = true,
                        InitialFireDelay = 0.8f,
                        FirePeriod = 2.5f
                    }
                };

                HealthStages = new[] {80, 50, 0};

                SpawnDelays = new[] {4.3f, 3.7f, 3.2f};
                Speeds = new[] {3.6f, 3.9f, 4.1f};
                Health = 100;
                SingleHealth = 60;
                DamagePerLarvaKill = 3f;
            }

            public int[] HealthStages { get; private set; }

            public float[] SpawnDelays { get; private set; }

            public float[] Speeds { get; private set; }

            public int Health { get; private set; }

            public int SingleHealth { get; private set; }

            /// <summary>
            /// Settable from outside the class, unlike the other values.
            /// </summary>
            public float DamagePerLarvaKill { get; set; }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// Copies VeryHard's stage arrays but takes Health from the constructor argument. It uses
        /// SingleHealth 40 and 4 damage per larva kill, and SetDifficulty may overwrite that damage
        /// through the public setter.
        /// </summary>
        private class HiveBossLost : IHiveBossDifficulty
        {
            public HiveBossLost(int health)
            {
                EnemyFiringConfigurations = new[] {
                    new EnemyFiringConfiguration {
                        FireSingle = true,
                        InitialFireDelay = 1f,
                        FirePeriod = 3.2f
                    }, 
                    new EnemyFiringConfiguration {
                        FireSingle = true,
                        InitialFireDelay = 1f,
                        FirePeriod = 3f
                    }, 
                    new EnemyFiringConfiguration {
                        FireSingle = true,
                        InitialFireDelay = 0.8f,
                        FirePeriod = 2.5f
                    }                    
                };

                HealthStages = new[] { 80, 50, 0 };

                SpawnDelays = new[] { 4.3f, 3.7f, 3.2f };
                Speeds = new[] { 3.6f, 3.9f, 4.1f };
                Health = health;
                SingleHealth = 40;
                DamagePerLarvaKill = 4f;
            }

            public int[] HealthStages { get; private set; }

            public float[] SpawnDelays { get; private set; }

            public float[] Speeds { get; private set; }

            public int Health { get; private set; }

            public int SingleHealth { get; private set; }

            public float DamagePerLarvaKill { get; set; }

            public EnemyFiringConfiguration[] EnemyFiringConfigurations { get; private set; }
        }

        /// <summary>
        /// The CurrentStage setter indexes SpawnDelays, Speeds and EnemyFiringConfigurations with
        /// positions that are valid for HealthStages, so none of those arrays may be shorter than
        /// HealthStages.
        /// </summary>
        public interface IHiveBossDifficulty
        {
            float[] SpawnDelays { get; }
            float[] Speeds { get; }
            int Health { get; }
            int SingleHealth { get; }
            float DamagePerLarvaKill { get; }
            int[] HealthStages { get; }
            EnemyFiringConfiguration[] EnemyFiringConfigurations { get; }
        }
    }
}
