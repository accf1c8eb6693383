/*
 * Asks the horizontal laser-turret swarm base for 36 turrets, spawned 0.6 seconds apart and moving
 * at speed 3.5.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    public class HorizontalRandomLaserTurretsHard : HorizontalLaserTurretSwarmAggregatorBase
    {
        public HorizontalRandomLaserTurretsHard () : base(7, new HorizontalLaserTurretsConfiguration()
        {
            Quantity = 36,
            TimeBetweenSpawns = 0.6f,
            Speed = 3.5f
        })
        {
        }
    }
}
