/*
 * Builds the Babushka boss, a tree of nesting parts in which each part carries its next-stage
 * children in SpawningSpacecrafts. The constructor picks a per-difficulty table of healths,
 * speeds, spawn counts and idle times, indexed by stage. GetSpacecrafts reads that table and
 * recurses stage by stage until a spawn count is 0. It also records every part it creates in
 * AllBabushkas. The class also holds per-stage weapon names and slot layouts. SetMockSpacecraft
 * builds one summary boss Spacecraft whose health is the sum over a given list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas
{
    public class BabushkaBossData : BossData
    {
        public static string BossName = "Babushka";
        private IBabushkaDifficulty _difficulty;
        /// <summary>
        /// Filled by GetSpacecrafts, which appends every part of every stage. Each
        /// GenerateBabushkas call appends a whole new tree without clearing the list.
        /// </summary>
        public List<Babushka> AllBabushkas;

        public string Stage0Laser = "Tarkovsky";
        /// <summary>
        /// A field initializer, so one Slots instance is shared by every reader. The properties
        /// below build a new Slots on each get instead.
        /// </summary>
        public Slots Stage0LaserSlots = new Slots()
        {
            new Slot()
            {
                X = -0.42f,
                Y = -1.05f,
                Rotation = 90,
            }
        };
        
        public string Stage0Ranged = "Vladimir";
        public Slots Stage0RangedSlots = new Slots()
        {
            new Slot()
            {
                X = 0.0f,
                Y = -0.65f,
            }
        };
        
        public string Stage1Laser = "Nikita";
        /// <summary>
        /// A new Slots on every get, so a change made to the returned slots, such as a laser state
        /// setting Rotation, does not carry into the next get.
        /// </summary>
        public Slots Stage1LaserSlots
        {
            get
            {
                var result = new Slots();

                result.Add(new Slot()
                {
                    X = -0.42f,
                    Y = -0.75f,
                    Rotation = 90
                });
                result.Add(new Slot()
                {
                    X = 0.42f,
                    Y = -0.75f,
                    Rotation = -90
                });

                return result;
            }
        }

        public string Stage1Ranged = "Joseph";
        public Slots Stage1RangedSlots
        {
            get
            {
                var result = new Slots();

                result.Add(new Slot()
                {
                    X = 0.0f,
                    Y = -0.47f,
                });

                return result;
            }
        }
        
        public string Stage2Burst = "Mikhail";
        /// <summary>
        /// 40 slots in all, split 20 per arch below.
        /// </summary>
        public int Stage2BurstCount = 20 * 2;
        /// <summary>
        /// Two arches of Stage2BurstCount / 2 = 20 slots each: one centred at x 0.179 spanning 20
        /// to 160 degrees, the other mirrored at x -0.179 spanning 200 to 340. SlotHelpers.Union
        /// joins them into one set.
        /// </summary>
        public Slots GetBurstSlotsStage2()
        {
            Slots slotsL = new Slots(new Arch()
                {
                    AnglesInterval = new Interval()
                    {
                        Start = 20,
                        End = 160
                    },
                    Radius = 0.02f, Center = new Vector2(0.179f, 0.26f)
                },
                Stage2BurstCount / 2);
            Slots slotsR = new Slots(new Arch()
                {
                    AnglesInterval = new Interval()
                    {
                        Start = 200,
                        End = 340
                    },
                    Radius = 0.02f, Center = new Vector2(-0.179f, 0.26f)
                },
                Stage2BurstCount / 2);

            return SlotHelpers.Union(slotsL, slotsR);
        }
        
        public string Stage2Ranged = "Leonid";
        public Slots Stage2RangedSlots
        {
            get
            {
                var result = new Slots();

                result.Add(new Slot()
                {
                    X = 0.0f,
                    Y = -0.4f,
                });

                return result;
            }
        }
        
        public Slots Stage2LaserSlots
        {
            get
            {
                var result = new Slots();

                result.Add(new Slot()
                {
                    X = 0.0f,
                    Y = -1.8f,
                    Rotation = 90
                });

                return result;
            }
        }
        
        public string Stage3Burst = "Mikhail";
        public int Stage3BurstCount = 6 * 2;
        /// <summary>
        /// Two arches of 6 slots about the same centre (0, 0.245), spanning 0 to 170 and 190 to 360
        /// degrees.
        /// </summary>
        public Slots GetBurstSlotsStage3()
        {
            Slots slotsL = new Slots(new Arch()
            {
                    AnglesInterval = new Interval()
                    {
                        Start = 0,
                        End = 170
                    },
                    Radius = 0.02f, Center = new Vector2(0f, 0.245f)
                },
                Stage3BurstCount / 2);
            Slots slotsR = new Slots(new Arch()
                {
                    AnglesInterval = new Interval()
                    {
                        Start = 190,
                        End = 360
                    },
                    Radius = 0.02f, Center = new Vector2(0, 0.245f)
                },
                Stage3BurstCount / 2);
            
            return SlotHelpers.Union(slotsL, slotsR);
        }
        
        public Slots Stage3LaserSlots
        {
            get
            {
                var result = new Slots();

                result.Add(new Slot()
                {
                    X = 0.0f,
                    Y = 0f,
                    Rotation = 90
                });

                return result;
            }
        }

        public enum BabushkaDifficulty
        {
            Easy,
            Medium,
            Hard,
            VeryHard
        }

        /// <summary>
        /// With lostForm, the healths of the requested difficulty are kept, and everything else
        /// comes from VeryHard. For example, Easy with lostForm keeps healths 2300, 1500, ... but
        /// uses VeryHard's spawn counts 1, 2, 2, 3, 4 and idle times 2, 3.5, 3, 3.
        /// </summary>
        public BabushkaBossData(BossDifficulty difficulty, bool lostForm)
        {
            SetDifficulty(difficulty);

            if (lostForm)
            {
                // The healths must be read before SetDifficulty replaces _difficulty, or they
                // would be lost.
                var healths = _difficulty.Healths;
                SetDifficulty(BossDifficulty.VeryHard);
                _difficulty.Healths = healths;
            }   
            
            // The list is created here, so GetSpacecrafts must not run before the constructor
            // finishes.
            AllBabushkas = new List<Babushka>();

            // Five stages, matching the five entries in each Healths, Speeds and IdleDuration
            // table.
            NumberOfStages = 5;
        }

        /// <summary>
        /// Returns only the stage-0 parts. Deeper stages hang off SpawningSpacecrafts and are also
        /// appended to AllBabushkas.
        /// </summary>
        public List<Babushka> GenerateBabushkas()
        {
            return GetSpacecrafts(0);
        }
        
        /// <summary>
        /// Sums Health over the list it is given only. For AllBabushkas after one Easy
        /// GenerateBabushkas that is 2300 + 2·1500 + 4·600 + 8·400 + 32·200 = 17300.
        /// </summary>
        public void SetMockSpacecraft(List<Babushka> allBabushkas)
        {
            Spacecraft = new Spacecraft()
            {
                Name = "Babushka",
                DisplayName = "Babushka",
                Type = SpacecraftType.Boss,
                Health = allBabushkas.Sum(b => b.Health)
            };
        }

        public List<Babushka> GetSpacecrafts(int stage)
        {
            var babushkas = new List<Babushka>();
            // The recursion ends because the last SpawnQuantity entry is 0. Stage 5 makes no
            // parts, so Speeds[5] and Healths[5] are never read. On Easy the tree has 1, 2, 4, 8
            // and 32 parts over stages 0 to 4.
            for(int i = 0; i < _difficulty.SpawnQuantity[stage]; i++)
            {
                var babushka = new Babushka()
                {
                    Name = $"Babushka_{stage}",
                    DisplayName = "Babushka",
                    Type = SpacecraftType.BossPart,
                    Speed = _difficulty.Speeds[stage],
                    Health = _difficulty.Healths[stage],
                    NotPlayable = true,
                    SpawningSpacecrafts = GetSpacecrafts(stage + 1),
                    CurrentStage = stage,
                    IsInvincible = true,
                    TotalInStage = _difficulty.SpawnQuantity[stage],
                    ExplosionType = GetExplosionType(i),
                    EnemyConfiguration =
                        new EnemyConfiguration()
                        {
                            RotationDegrees = -90,
                            Model = EnemyModel.Carrier,
                            SubModel = EnemySubModel.ExplodingCarrier,
                            Path = new BezierPath(SpawningAreas.RandomWide),
                            Carrier = new CarrierBehaviour()
                            {
                                Count = _difficulty.SpawnQuantity[stage + 1],
                            }
                        }
                };

                AllBabushkas.Add(babushka);

                babushkas.Add(babushka);
            }

            return babushkas;
        }

        private ExplosionType GetExplosionType(int i)
        {
            // Indexes 0 and 1 get Large, 2 gets Medium and anything higher gets Small. A group of
            // 4 therefore gets Large, Large, Medium, Small.
            switch (i)
            {
                case 0:
                case 1:
                    return ExplosionType.Large;
                case 2:
                    return ExplosionType.Medium;
                default:
                    return ExplosionType.Small;
            }
        }

        public float GetIdleDuration(int stage)
        {
            // Stage 4's entry is int.MaxValue stored as a float. An index above 4 throws, because
            // each IdleDuration table has five entries.
            return _difficulty.IdleDuration[stage];
        }

        private void SetDifficulty(BossDifficulty difficulty)
        {
            // Any other value leaves _difficulty unchanged, which is null during construction.
            switch (difficulty)
            {
                case BossDifficulty.VeryEasy:
                    _difficulty = new BabushkaVeryEasy();
                    break;
                case BossDifficulty.Easy:
                    _difficulty = new BabushkaEasy();
                    break;
                case BossDifficulty.Medium:
                    _difficulty = new BabushkaMedium();
                    break;
                case BossDifficulty.Hard:
                    _difficulty = new BabushkaHard();
                    break;
                case BossDifficulty.VeryHard:
                    _difficulty = new BabushkaVeryHard();
                    break;
            }
        }

        /// <summary>
        /// Each array is indexed by stage. SpawnQuantity has one more entry than the others, its 0
        /// ending the recursion. Only Healths has a setter, which the lostForm path in the
        /// constructor uses.
        /// </summary>
        private interface IBabushkaDifficulty
        {
            float[] Healths { get; set; }
            float[] Speeds { get; }
            int[] SpawnQuantity { get; }
            float[] IdleDuration { get; }
        }

        public class BabushkaEasy : IBabushkaDifficulty
        {
            public BabushkaEasy()
            {
                IdleDuration = new float[]
                {
                    6f, 6, 6, 5, int.MaxValue
                };

                SpawnQuantity = new[]
                {
                    1, 2, 2, 2, 4, 0
                };

                Speeds = new[]
                {
                    3.5f, 2f, 2f, 2f, 6f,
                };
                
                Healths = new float[]
                {
                    2300,
                    1500,
                    600,
                    400,
                    200,
                };
            }

            public float[] Healths { get; set; }
            public float[] Speeds { get; }
            public int[] SpawnQuantity { get; }
            public float[] IdleDuration { get; }

        }
        
        /// <summary>
        /// The same tables as Easy except Healths, which are 40% of Easy's, for example 920 = 0.4 ×
        /// 2300.
        /// </summary>
        public class BabushkaVeryEasy : IBabushkaDifficulty
        {
            public BabushkaVeryEasy()
            {
                IdleDuration = new float[]
                {
                    6f, 6, 6, 5, int.MaxValue
                };

                SpawnQuantity = new[]
                {
                    1, 2, 2, 2, 4, 0
                };

                Speeds = new[]
                {
                    3.5f, 2f, 2f, 2f, 6f,
                };
                
                Healths = new float[]
                {
                    920,
                    600,
                    240,
                    160,
                    80,
                };
            }

            public float[] Healths { get; set; }
            public float[] Speeds { get; }
            public int[] SpawnQuantity { get; }
            public float[] IdleDuration { get; }

        }
        
        public class BabushkaMedium : IBabushkaDifficulty
        {
            public BabushkaMedium()
            {
                IdleDuration = new float[]
                {
                    5f, 5f, 5f, 4f, int.MaxValue
                };

                SpawnQuantity = new[]
                {
                    1, 2, 2, 2, 4, 0
                };

                Speeds = new[]
                {
                    3.5f, 2f, 2f, 2f, 7f,
                };
                
                Healths = new float[]
                {
                    4600,
                    1900,
                    800,
                    625,
                    350,
                };
            }

            public float[] Healths { get; set; }
            public float[] Speeds { get; }
            public int[] SpawnQuantity { get; }
            public float[] IdleDuration { get; }
         }

        public class BabushkaHard : IBabushkaDifficulty
        {
            public BabushkaHard()
            {
                IdleDuration = new float[]
                {
                    4f, 5f, 4.5f, 4.5f, int.MaxValue
                };

                SpawnQuantity = new[]
                {
                    1, 2, 2, 2, 4, 0
                };

                Speeds = new[]
                {
                    4f, 2.5f, 2.5f, 2.5f, 7f,
                };
                
                Healths = new float[]
                {
                    5500,
                    2400,
                    1150,
                    800,
                    500,
                };
            }

            public float[] Healths { get; set; }
            public float[] Speeds { get; }
            public int[] SpawnQuantity { get; }
            public float[] IdleDuration { get; }
        }
        
        public class BabushkaVeryHard : IBabushkaDifficulty
        {
            public BabushkaVeryHard()
            {
                IdleDuration = new float[]
                {
                    2f, 3.5f, 3, 3, int.MaxValue
                };

                // The only table that spawns 3 per stage-2 part, so the tree has 1, 2, 4, 12 and
                // 48 parts over stages 0 to 4.
                SpawnQuantity = new[]
                {
                    1, 2, 2, 3, 4, 0
                };

                Speeds = new[]
                {
                    4f, 2.5f, 2.5f, 2.5f, 7f,
                };

                Healths = new float[]
                {
                    10000,
                    5250,
                    3000,
                    1400,
                    1000,
                };
            }

            public float[] Healths { get; set; }
            public float[] Speeds { get; }
            public int[] SpawnQuantity { get; }
            public float[] IdleDuration { get; }
        }
    }
}
