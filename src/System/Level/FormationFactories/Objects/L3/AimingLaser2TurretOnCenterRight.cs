using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// Two aiming laser turrets around the centre of the right side.
    /// </summary>
    public class AimingLaser2TurretOnCenterRight : TurretsOnRightSideBase
    {
        public AimingLaser2TurretOnCenterRight() : base(3)
        {
            MaxY = 0.3f;
            NumberOfSpacecrafts = 2;
            Turret = TurretName.TurretLaser1;
        }
    }
}
