/*
 * Combines medium-long kamikaze waves with L3 miners on random linear paths through the non-mother
 * multi-formation base, passing 4 and 2.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class KamikazesAndMinersRandomFormation : MultiFormationSpawnerBase<OnlyKamikazesFormationMediumLong, MinersWithRandomLinearPathFormationL3>
    {
        public KamikazesAndMinersRandomFormation() : base(4,2)
        {
        }
    }
}
