/*
 * Configures three lightning strafing bombers for level 7. Each fires single shots with a period
 * of Interval(1f).
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class LightningBomberStrafingBomberFormationEasy : LightningBomberStrafingBomberFormationBase
    {
        public LightningBomberStrafingBomberFormationEasy() : base(7, new FormationConfiguration()
        {
            EnemyFiringConfiguration = new EnemyFiringConfiguration()
            {
                FireSingle = true,
                FirePeriod = new Interval(1f)
            },
            Count = 3
        })
        {
        }
    }
}
