/*
 * Combines right-side laser turrets, from the 3 variant, with micro kamikaze and squid waves
 * through the generic multi-mother base. It passes 10 and 3, the highest first argument of the
 * three laser-turret variants.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using JetBrains.Annotations;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LaserTurre3tWithKamiAndSquidsFormation : MultiMotherFormationSpawnerBase<LaserTurretsRightSide3Formation,
                                                                                            MicroOnlyKamikazesFormationFew,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {
        public LaserTurre3tWithKamiAndSquidsFormation() : base(10, 3)
        {
        }
    }
}
