/*
 * Configures one lightning-ball bomber with repellers: one minion per area at SpawningRate 3 and
 * single shots at Interval(1), with 3 passed to the base. SpawningAreas and the minion firing
 * configuration are left unset here.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class LightningBallBomberWithRepellersFormationEasy : LightningBallBomberWithRepellersFormationBase
    {
        public LightningBallBomberWithRepellersFormationEasy() : base(
            3,
            new BomberWithMinionsConfig
            {
                NumberOfMinionsPerArea = 1,
                SpawningRate = 3f,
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
