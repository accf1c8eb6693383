/*
 * Combines the classic right-side formation with a small micro kamikaze formation through the
 * generic multi-mother base, passing 6 and 5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class ClassicWithKamikazesKeepComingFormation : MultiMotherFormationSpawnerBase<ClassicSpacecraftFormation, MicroOnlyKamikazesFormationFew>
    {
        public ClassicWithKamikazesKeepComingFormation() : base(6, 5)
        {
        }
    }
}
