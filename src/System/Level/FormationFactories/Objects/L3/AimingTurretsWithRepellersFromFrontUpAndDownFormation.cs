/*
 * Combines the easy aiming turrets with repellers from the front, bottom and top through the
 * generic multi-mother base. It passes 6 and 3, while the front-only variant passes 4 and 5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class AimingTurretsWithRepellersFromFrontUpAndDownFormation : MultiMotherFormationSpawnerBase<Aiming2Cannon2TurretsOnRightSideEasy, RepellerFromFrontFormation,
                                                                                                            RepellerFromBottomFormation, RepellerFromTopFormation>
    {
        public AimingTurretsWithRepellersFromFrontUpAndDownFormation() : base(6,3)
        {
        }
    }
}
