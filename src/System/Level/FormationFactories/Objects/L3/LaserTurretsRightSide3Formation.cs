using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// Three laser turrets on the right side.
    /// </summary>
    public class LaserTurretsRightSide3Formation : TurretsOnRightSideBase
    {
        public LaserTurretsRightSide3Formation() : base(3)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretLaser1;
        }
    }
}
