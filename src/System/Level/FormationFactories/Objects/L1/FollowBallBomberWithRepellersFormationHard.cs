/*
 * Sets up a follow-ball bomber formation with repellers: three bombers and one minion per area at
 * SpawningRate 2, with each bomber firing single shots at an Interval(0.5f) period. SpawningAreas
 * and the minion firing configuration are left unset here.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class FollowBallBomberWithRepellersFormationHard : FollowBallBomberWithRepellersFormationBase
    {
        public FollowBallBomberWithRepellersFormationHard() : base(
            7,
            new BomberWithMinionsConfig
            {
                NumberOfMinionsPerArea = 1,
                SpawningRate = 2,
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
