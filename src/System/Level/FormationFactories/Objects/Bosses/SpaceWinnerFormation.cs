/*
 * Builds the Space Winner boss as one worm of segments and returns it inside a SpaceWinnerSpawner.
 * Each difficulty method picks a config subclass and calls GenerateBoss. For a lost formation,
 * GenerateBoss keeps only that config's Health and takes everything else from the very hard
 * config. It then splits Health across a head, TotalParts − 2 turret body segments and a tail,
 * gives the boss a Bezier path from the right side, and calls ConfigureHealth once the worm is
 * attached.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerFormation : IBossFormationFactory
    {
        public int MinLevel => 4;

        /// <summary>
        /// Worked example with TotalParts 10 and Health 1000. The head gets 200 and each body base
        /// share is 100. That share rises by an eighth to 112.5, except index 3, which is halved to
        /// 50. The last body index, 7, gets 112.5 and is then halved to 56.25, and the tail gets
        /// 100. The parts add up to 1081.25, not exactly Health.
        /// </summary>
        private SpaceWinner GenerateBoss(SpaceWinnerConfig winnerConfig, bool lostForm)
        {
            if (lostForm)
            {
                // For example, a very easy lost boss keeps the very easy Health but the very hard
                // config's TotalParts and other settings.
                winnerConfig = new SpaceWinnerVeryHardConfig
                {
                    Health = winnerConfig.Health,
                };
            }
            
            var boss = new SpaceWinner
            {
                Name = "SpaceWinner",
                DisplayName = "Space Winner",
                WinnerConfig = winnerConfig,
                Type = SpacecraftType.Boss,
                IsLostSpacecraft = lostForm,
            };
            
            var worm = new SpaceWinnerWorm(boss);
            // The head takes two of the TotalParts health shares, double an unadjusted body share.
            // Part names join the boss name and the enum name, for example SpaceWinnerHead.
            worm.Add(new SpaceWinnerPart
            {
                Name = boss.Name + SpaceWinnerPartType.Head,
                PartType = SpaceWinnerPartType.Head,
                Parent = worm,
                Speed = 5,
                Health = ((float)2 / winnerConfig.TotalParts) * winnerConfig.Health,
                Type = SpacecraftType.BossPart,
                IsLostSpacecraft = lostForm,
            });

            float timePeriod = 0;

            // Runs TotalParts − 2 times, so with the head and tail the worm holds TotalParts
            // segments. If TotalParts is 2 or less, only the head and tail are added.
            for (int i = 0; i < winnerConfig.TotalParts - 2; i++)
            {
                float bodyHealth =  (float)1 / winnerConfig.TotalParts * winnerConfig.Health;
                // Every fifth body segment from index 3 (3, 8, 13…) loses half its share. The rest
                // gain an eighth, since bodyHealth / 2 / 4 is bodyHealth / 8.
                if (i % 5 == 3)
                {
                    bodyHealth -= bodyHealth / 2;
                }
                else
                {
                    bodyHealth += bodyHealth / 2 / 4;
                }
                
                // Index TotalParts − 3 is the loop's final pass, so only the last body segment
                // added is halved again on top of the step above.
                bool isLastPart = i == winnerConfig.TotalParts - 3;
                if (isLastPart)
                {
                    bodyHealth /= 2;
                }

                // Body segments are the only parts this method gives a turret and firing setup:
                // each aims at the player with one Zoid weapon in a single slot.
                worm.Add(new SpaceWinnerPart
                {
                    Name = boss.Name + SpaceWinnerPartType.Body,
                    PartType = SpaceWinnerPartType.Body,
                    Parent = worm,
                    Health = bodyHealth,
                    Speed = 6,
                    Ram = 300,
                    Type = SpacecraftType.BossPart,
                    IsLostSpacecraft = lostForm,
                    EnemyFiringConfiguration = new EnemyFiringConfiguration
                    {
                        InitialFireDelay = timePeriod,
                        FirePeriod = 2,
                        FireSingle = true,
                    },
                    EnemyConfiguration = new EnemyConfiguration
                    {
                        Model = EnemyModel.Turret,
                        SubModel = EnemySubModel.AimingTurret,
                        Turret = new TurretBehaviour
                        {
                            Rotation = new RotationBehaviour
                            {
                                AngularSpeed = 45,
                                LookAtPlayer = true
                            },
                            TurretWeapons = new[]
                            {
                                new TurretSpacecraftWeapon
                                {
                                    Count = 1,
                                    WeaponName = "Zoid",
                                    Slots = new Slots
                                    {
                                        new Slot()
                                    }
                                }
                            }
                        }
                    },
                });

                // Each body turret's InitialFireDelay is 0.2 greater than the one before (0, 0.2,
                // 0.4…), so the turrets start firing one after another.
                timePeriod += 0.2f;
            }

            worm.Add(new SpaceWinnerPart
            {
                Name = boss.Name + SpaceWinnerPartType.Tail,
                PartType = SpaceWinnerPartType.Tail,
                Speed = 6,
                Health = ((float)1 / winnerConfig.TotalParts) * winnerConfig.Health,
                Parent = worm,
                Type = SpacecraftType.BossPart,
                IsLostSpacecraft = lostForm,
            });
            
            boss.Worms.Add(worm);
            // The path is built from the right-side spawn area, and its start is then moved 3
            // units further along x.
            boss.EnemyConfiguration = new EnemyConfiguration
            {
                Path = new BezierPath(SpawningAreas.RightSide),
            };
            boss.EnemyConfiguration.Path.StartingPoint += new UnityEngine.Vector2(3, 0);
            boss.ConfigureHealth();

             return boss;
        }
        
        public IFormationSpawner Create(LevelGenerationOptions options)
        {
            return BossFormationHelpers.GenerateBossData(this, options, null);
        }

        public string BossName => "Space Winner";

        public string BossId => "SpaceWinner";

        public IFormationSpawner GenerateVeryEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            SpaceWinnerConfig winnerConfig = new SpaceWinnerVeryEasyConfig();
            return new SpaceWinnerSpawner(GenerateBoss(winnerConfig, options.IsLostFormation));
        }

        public IFormationSpawner GenerateEasy(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            SpaceWinnerConfig winnerConfig = new SpaceWinnerEasyConfig();
            return new SpaceWinnerSpawner(GenerateBoss(winnerConfig, options.IsLostFormation));
        }

        public IFormationSpawner GenerateMedium(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            SpaceWinnerConfig winnerConfig = new SpaceWinnerMediumConfig();
            return new SpaceWinnerSpawner(GenerateBoss(winnerConfig, options.IsLostFormation));
        }

        public IFormationSpawner GenerateHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            SpaceWinnerConfig winnerConfig = new SpaceWinnerHardConfig();
            return new SpaceWinnerSpawner(GenerateBoss(winnerConfig, options.IsLostFormation));
        }

        public IFormationSpawner GenerateVeryHard(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            SpaceWinnerConfig winnerConfig = new SpaceWinnerVeryHardConfig();
            return new SpaceWinnerSpawner(GenerateBoss(winnerConfig, options.IsLostFormation));
        }
    }
}
