/*
 * Combines the easy aiming turrets with repellers from the front through the generic multi-mother
 * base, passing 4 and 5.
 */
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class AimingTurretsWithRepellersFromFrontFormation : MultiMotherFormationSpawnerBase<Aiming2Cannon2TurretsOnRightSideEasy, RepellerFromFrontFormation>
    {
        public AimingTurretsWithRepellersFromFrontFormation() : base(4,5)
        {
        }
    }
}
