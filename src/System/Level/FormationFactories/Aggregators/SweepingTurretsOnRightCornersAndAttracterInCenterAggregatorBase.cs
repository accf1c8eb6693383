/*
 * Points the inherited corner-turret formation at the injected sweeping medium turret formation,
 * so subclasses pass only a minimum level and a turret count to the base.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The attracter in the centre with sweeping cannon turrets in the corners.
    /// </summary>
    public abstract class SweepingTurretsOnRightCornersAndAttracterInCenterAggregatorBase : TurretsOnRightCornersAndAttracterInCenterAggregatorBase
    {
        [Inject]
        public Sweeping2Cannon3TurretsOnRightSideMedium Sweeping2Cannon3TurretsOnRightSideMedium { get; set; }

        protected SweepingTurretsOnRightCornersAndAttracterInCenterAggregatorBase(int minLevel, int numberOfTurrets)
            : base(minLevel, numberOfTurrets)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            // This runs after injection because the injected property is still unset while the
            // constructor runs, so assigning it there would store null.
            TurretsFormation = Sweeping2Cannon3TurretsOnRightSideMedium;
        }
    }
}
