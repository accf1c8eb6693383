/*
 * Sets up a strafing bomber formation with exactly one bomber that fires repeatedly on a
 * one-second period. It is registered with no level. VDefenceWithBomberStrafingFormation uses it
 * as its mother.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public class FollowBallBomberStrafing1BomberFormation : FollowBallBomberStrafingBomberFormationBase
    {
        /// <summary>
        /// FireSingle false, with FirePeriod 1f converted to an Interval. The Interval cast is what
        /// lets the float literal fill the period.
        /// </summary>
        public FollowBallBomberStrafing1BomberFormation() : base(FormationHelpers.NoLevel, new FormationConfiguration()
        {
            Count = 1,
            EnemyFiringConfiguration = new EnemyFiringConfiguration()
            {
                FireSingle = false,
                FirePeriod = (Interval)1f
            }
        })
        {
        }
    }
}
