using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// One aiming laser turret in the centre of the right side.
    /// </summary>
    public class AimingLaserTurretOnCenterRight : TurretsOnRightSideBase
    {
        public AimingLaserTurretOnCenterRight() : base(3)
        {
            MaxY = 0f;
            NumberOfSpacecrafts = 1;
            Turret = TurretName.TurretLaser1;
        }
    }
}
