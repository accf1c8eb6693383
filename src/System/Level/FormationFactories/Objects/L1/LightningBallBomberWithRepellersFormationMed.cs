/*
 * Medium step of the easy repeller formation: three bombers instead of one, SpawningRate 2.5
 * instead of 3, and a shorter Interval(0.5f) firing period. The base receives 5 instead of 3 as
 * its first argument.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class LightningBallBomberWithRepellersFormationMed : LightningBallBomberWithRepellersFormationBase
    {
        public LightningBallBomberWithRepellersFormationMed() : base(
            5,
            new BomberWithMinionsConfig
            {
                NumberOfMinionsPerArea = 1,
                SpawningRate = 2.5f,
                Count = 3,
                BomberFiringConfig = new EnemyFiringConfiguration
                {
                    FireSingle = true,
                    FirePeriod = new Interval(0.5f),
                }
            })
        {
        }
    }    
}
