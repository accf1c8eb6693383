/*
 * Configures HorizontalLaserTurretsAggregatorBase with 4 and eight turrets spawned 2 apart at
 * speed 2.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class HorizontalLaserTurretsEasy : HorizontalLaserTurretsAggregatorBase
    {
        public HorizontalLaserTurretsEasy() : base(4, new HorizontalLaserTurretsConfiguration
        {
            Quantity = 8,
            TimeBetweenSpawns = 2,
            Speed = 2,
        })
        {
        }
    }
}
