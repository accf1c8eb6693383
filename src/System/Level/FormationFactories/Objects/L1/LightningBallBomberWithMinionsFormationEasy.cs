/*
 * Sets up one lightning-ball bomber with minions: five minions per area from the wide right side
 * at SpawningRate 1, using LevelOneFiringConfig. The bomber fires single shots at Interval(1), and
 * the base receives 1 as its first argument.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class LightningBallBomberWithMinionsFormationEasy : LightningBallBomberWithMinionsFormationBase
    {
        public LightningBallBomberWithMinionsFormationEasy() : base(
            1,
            new BomberWithMinionsConfig
            {
                NumberOfMinionsPerArea = 5,
                SpawningRate = 1f,
                SpawningAreas = new []
                {
                    SpawningAreas.WideRightSide,
                },
                EnemyFiringConfiguration = Model.FormationConfiguration.LevelOneFiringConfig,
                Count = 1,
                BomberFiringConfig = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = new Interval(1),
                }
            })
        {
        }
    }    
}
