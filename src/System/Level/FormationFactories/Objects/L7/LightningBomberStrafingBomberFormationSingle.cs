/*
 * Configures a single lightning strafing bomber with no level, firing single shots every
 * Interval(1f). Apart from the level and a Count of 1 instead of 3, it matches the Easy variant.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L6;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class LightningBomberStrafingBomberFormationSingle : LightningBomberStrafingBomberFormationBase
    {
        public LightningBomberStrafingBomberFormationSingle() : base(FormationHelpers.NoLevel, new FormationConfiguration()
        {
            EnemyFiringConfiguration = new EnemyFiringConfiguration()
            {
                FireSingle = true,
                FirePeriod = new Interval(1f)
            },
            Count = 1
        })
        {
        }
    }
}
