/*
 * Combines the very easy exploding kamikaze carrier with two vertical laser elements at bottom
 * left through the generic multi-mother base, passing 3 and 3.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class KamikazeCarrierWithVerticalLasersFormation : MultiMotherFormationSpawnerBase<ExplodingKamikazeCarrierVeryEasy, VerticalLaser2ElementsBottomLeftFormation>
    {
        public KamikazeCarrierWithVerticalLasersFormation() :
            base(3, 3)
        {
        }
    }
}
