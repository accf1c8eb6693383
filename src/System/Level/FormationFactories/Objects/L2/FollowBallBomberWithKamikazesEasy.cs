/*
 * Passes fixed arguments and an inline firing setup to FollowBallBomberWithKamikazesFormationBase
 * for a level-2 formation.
 */
using Assets.Scripts.System.Modules.Weapons;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class FollowBallBomberWithKamikazesEasy : FollowBallBomberWithKamikazesFormationBase
    {
        /// <summary>
        /// The first argument, 2, matches the L2 folder. The firing setup turns FireSingle on with
        /// FirePeriod 1.
        /// </summary>
        public FollowBallBomberWithKamikazesEasy()
            : base(2, 1, 1, 2, new EnemyFiringConfiguration
                              {
                                  FirePeriod = 1,
                                  FireSingle = true, 
                              })
        {
        }
    }
}
