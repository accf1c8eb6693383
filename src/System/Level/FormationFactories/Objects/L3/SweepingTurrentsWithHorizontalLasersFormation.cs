/*
 * Combines the easy sweeping corner turrets, with an attracter in the center, with three
 * horizontal laser elements at top right. It uses the generic multi-mother base and passes 4 and
 * 5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class SweepingTurrentsWithHorizontalLasersFormation : MultiMotherFormationSpawnerBase<Sweeping2Cannons2TurretsOnRightCornersAndAttracterInCenterEasy, HorizontalLaser3ElementsTopRightFormation>
    {
        
        public SweepingTurrentsWithHorizontalLasersFormation() : base(4,5)
        {
        }
    }
}
