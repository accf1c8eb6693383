/*
 * Combines the classic right-side formation with three horizontal laser elements at top right
 * through the generic multi-mother base, passing 5 and 5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class ClassicWithLasersHoriKeepComingFormation : MultiMotherFormationSpawnerBase<ClassicSpacecraftFormation, HorizontalLaser3ElementsTopRightFormation>
    {
        public ClassicWithLasersHoriKeepComingFormation() : base(5, 5)
        {
        }
    }
}
