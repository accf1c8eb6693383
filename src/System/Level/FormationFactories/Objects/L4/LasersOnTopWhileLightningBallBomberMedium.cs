/*
 * Parameterises LightningBallBomberWithLaserOnTopFormationBase with 4 and 2, plus single-shot
 * firing with period 1.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class LasersOnTopWhileLightningBallBomberMedium : LightningBallBomberWithLaserOnTopFormationBase
    {
        public LasersOnTopWhileLightningBallBomberMedium():base(4,2,new EnemyFiringConfiguration{FirePeriod = 1,FireSingle = true})
        {
        }
    }
}
