/*
 * Configures a level-3 lightning-ball bomber formation with minion escorts from the wide right
 * side, which the inherited bomber-with-minions base then spawns.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LightningBallBomberWithMinionsHardFormation : LightningBallBomberWithMinionsFormationBase
    {
        /// <summary>
        /// Count is 2, with 7 minions per area 0.7 apart. The bombers fire single shots on an
        /// Interval of 1, and the minions use the level-three firing setup.
        /// </summary>
        public LightningBallBomberWithMinionsHardFormation() : base(3, new BomberWithMinionsConfig
        {
            NumberOfMinionsPerArea = 7,
            SpawningRate = 0.7f,
            SpawningAreas = new[] { SpawningAreas.WideRightSide },
            EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig,
            Count = 2,
            BomberFiringConfig = new EnemyFiringConfiguration { FireSingle = true, FirePeriod = new Interval(1) }
        })
        {
        }
    }
}
