/*
 * Combines the classic right-side formation with two vertical laser elements at bottom left
 * through the generic multi-mother base, passing 6 and 3.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class ClassicWithLasersVertKeepComingFormation : MultiMotherFormationSpawnerBase<ClassicSpacecraftFormation,VerticalLaser2ElementsBottomLeftFormation>
    {
        
        public ClassicWithLasersVertKeepComingFormation() : base(6, 3)
        {
        }
    }
}
