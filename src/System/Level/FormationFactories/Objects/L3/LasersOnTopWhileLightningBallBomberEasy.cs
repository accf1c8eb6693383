/*
 * Parameterises LightningBallBomberWithLaserOnTopFormationBase with 3 and 1, plus a firing
 * configuration that fires single shots with period 1.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LasersOnTopWhileLightningBallBomberEasy : LightningBallBomberWithLaserOnTopFormationBase
    {
        public LasersOnTopWhileLightningBallBomberEasy():base(3,1,new EnemyFiringConfiguration{FirePeriod = 1,FireSingle = true})
        {
        }
    }
}
