using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// Three aiming laser turrets close together on the right side.
    /// </summary>
    public class Aiming3LaserTurretsOnRightSideEasy : TurretsOnRightSideBase
    {
        public Aiming3LaserTurretsOnRightSideEasy() : base(3)
        {
            MaxY = 0.5f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretLaser1;
        }
    }
}
