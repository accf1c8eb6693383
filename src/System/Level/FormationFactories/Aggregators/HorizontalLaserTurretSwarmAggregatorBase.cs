/*
 * Turns on random lanes in the base, so each laser turret crosses at a height drawn between -0.8
 * and 0.8 instead of the three fixed lanes.
 */
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The laser turrets cross at random heights.
    /// </summary>
    public abstract class HorizontalLaserTurretSwarmAggregatorBase : HorizontalLaserTurretsAggregatorBase
    {
        protected HorizontalLaserTurretSwarmAggregatorBase(int minLevel, HorizontalLaserTurretsConfiguration configuration)
            : base(minLevel, configuration)
        {
            RandomLanes = true;
        }
    }
}
