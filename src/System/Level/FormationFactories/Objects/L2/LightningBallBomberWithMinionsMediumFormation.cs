/*
 * Supplies a level-2 BomberWithMinionsConfig to LightningBallBomberWithMinionsFormationBase. The
 * config uses a single wide right spawning area. It differs from
 * LightningBallBomberWithMinerMediumFormation in its base class, its one area instead of upper and
 * lower, and in leaving EnemySubModel unset.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using strange.extensions.context.api;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class LightningBallBomberWithMinionsMediumFormation : LightningBallBomberWithMinionsFormationBase
    {
        /// <summary>
        /// The configuration sets 5 per area at spawning rate 1, the level-two firing setup and
        /// Count 2. The bomber has its own firing setup, with FireSingle on and FirePeriod
        /// Interval(1). Since EnemySubModel is not assigned, the configuration keeps whatever
        /// default BomberWithMinionsConfig gives it. The miner version sets it to Miner explicitly.
        /// </summary>
        public LightningBallBomberWithMinionsMediumFormation() : base(2,
                                                                      new BomberWithMinionsConfig()
                                                                      {
                                                                          NumberOfMinionsPerArea = 5,
                                                                          SpawningRate = 1,
                                                                          SpawningAreas = new[]
                                                                                          {
                                                                                              SpawningAreas.WideRightSide
                                                                                          }
                                                                          , EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
                                                                          Count = 2,
                                                                          BomberFiringConfig = new EnemyFiringConfiguration()
                                                                                               {
                                                                                                   FireSingle = true,
                                                                                                   FirePeriod = new Interval(1)
                                                                                               }
                                                                      })
        {
        }
    }
}
