/*
 * Parameterises FollowBallBomberWithKamikazesFormationBase with 4, 2, 1 and 3, plus a firing
 * configuration that fires single shots with period 1.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class FollowBallBomberWithKamikazesHard : FollowBallBomberWithKamikazesFormationBase
    {

        public FollowBallBomberWithKamikazesHard():base(4,2,1,3,new EnemyFiringConfiguration{FirePeriod = 1,FireSingle = true})
        {
        }
    }
}
