/*
 * Asks the inherited random squid-hole aggregator for six holes at speed 1.8, with 6 between
 * spawns. Here the level number 2 is passed after the configuration, not before it.
 */
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class RandomSquidHoleEasy : SquidHoleRandomAggregatorBase
    {
        public RandomSquidHoleEasy() : 
            base(new SquidHoleRandomConfig
                {
                    Quantity = 6,
                    Speed = 1.8f,
                    TimeBetweenSpawns = 6
                }, 2)
        {
        }
    }
}
