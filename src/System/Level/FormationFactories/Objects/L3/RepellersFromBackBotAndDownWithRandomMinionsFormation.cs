/*
 * Combines L3 minions on random linear paths with repellers from behind, bottom and top through
 * the non-mother multi-formation base, passing 4 and 8.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class RepellersFromBackBotAndDownWithRandomMinionsFormation : MultiFormationSpawnerBase<MinionsWithRandomLinearPathFormationL3, RepellerFromBehindFormation,
                                                                                                    RepellerFromBottomFormation, RepellerFromTopFormation>
    {
        public RepellersFromBackBotAndDownWithRandomMinionsFormation() : base(4, 8)
        {
        }
    }
}
