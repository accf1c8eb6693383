using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// Two laser turrets on the right side.
    /// </summary>
    public class LaserTurretsRightSide2Formation : TurretsOnRightSideBase
    {
        public LaserTurretsRightSide2Formation() : base(3)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 2;
            Turret = TurretName.TurretLaser1;
        }
    }
}
