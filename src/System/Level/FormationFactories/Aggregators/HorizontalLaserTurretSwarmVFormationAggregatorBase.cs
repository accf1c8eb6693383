using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The V formations with laser turrets at random heights.
    /// </summary>
    public abstract class HorizontalLaserTurretSwarmVFormationAggregatorBase : HorizontalLaserTurretsVFormationAggregatorBase
    {
        protected HorizontalLaserTurretSwarmVFormationAggregatorBase(int minLevel, HorizontalLaserTurretsVFormationConfiguration configuration)
            : base(minLevel, configuration)
        {
            RandomLanes = true;
        }
    }
}
