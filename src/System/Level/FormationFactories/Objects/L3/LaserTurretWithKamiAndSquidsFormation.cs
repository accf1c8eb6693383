/*
 * Combines a single aiming laser turret at center-right with micro kamikaze and squid waves
 * through the generic multi-mother base. It passes 6 and 5, where the right-side 2 and 3 variants
 * pass 8 and 4 and 10 and 3.
 */
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using JetBrains.Annotations;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class LaserTurretWithKamiAndSquidsFormation : MultiMotherFormationSpawnerBase<AimingLaserTurretOnCenterRight, 
                                                                                            MicroOnlyKamikazesFormationFew,
                                                                                            SquidWithRandomLinearPathFormationMicro>
    {


        public LaserTurretWithKamiAndSquidsFormation() : base(6,5)
        {
        }
    }
}
