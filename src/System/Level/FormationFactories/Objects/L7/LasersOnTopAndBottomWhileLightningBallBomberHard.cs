/*
 * Internal formation that passes 7, 3 and a firing setup of single shots on a one-second period to
 * the lightning-ball bomber base with lasers on top and bottom.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    internal class LasersOnTopAndBottomWhileLightningBallBomberHard : LightningBallBomberWithLaserOnTopAndBottomFormationBase
    {
        public LasersOnTopAndBottomWhileLightningBallBomberHard() : base(7, 3, new EnemyFiringConfiguration()
        {
            FirePeriod = (Interval)1f,
            FireSingle = true
        })
        {
            
        }
    }
}
