/*
 * Supplies a level-2 BomberWithMinionsConfig to LightningBallBomberWithMinerFormationBase. The
 * config uses miners that spawn from the wide upper and lower sides.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using strange.extensions.context.api;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class LightningBallBomberWithMinerMediumFormation : LightningBallBomberWithMinerFormationBase
    {
        /// <summary>
        /// The configuration sets 5 miners per area at spawning rate 1 with the level-two firing
        /// setup. It also sets Count 2 and a separate bomber firing setup with FireSingle on and
        /// FirePeriod Interval(1).
        /// </summary>
        public LightningBallBomberWithMinerMediumFormation()
            : base(2,
                   new BomberWithMinionsConfig()
                   {
                       NumberOfMinionsPerArea = 5,
                       SpawningRate = 1,
                       SpawningAreas = new[]
                                       {
                                           SpawningAreas.WideUpperSide,
                                           SpawningAreas.WideLowerSide,
                                       }
                      ,
                       EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
                       EnemySubModel = EnemySubModel.Miner,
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
