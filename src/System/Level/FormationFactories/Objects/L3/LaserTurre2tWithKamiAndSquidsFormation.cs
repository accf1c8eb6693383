/*
 * Combines right-side laser turrets, from the 2 variant, with micro kamikaze and squid waves
 * through the generic multi-mother base. It passes 8 and 4, while the 3-turret variant passes 10
 * and 3 and the single center-right turret passes 6 and 5.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using JetBrains.Annotations;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LaserTurre2tWithKamiAndSquidsFormation : MultiMotherFormationSpawnerBase<LaserTurretsRightSide2Formation,
                                                                                            MicroOnlyKamikazesFormationFew,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {
        public LaserTurre2tWithKamiAndSquidsFormation() : base(8, 4)
        {
        }
    }
}
