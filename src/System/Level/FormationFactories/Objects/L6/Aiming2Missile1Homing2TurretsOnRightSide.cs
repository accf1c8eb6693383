using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    /// <summary>
    /// Two missile turrets on the right side.
    /// </summary>
    public class Aiming2Missile1Homing2TurretsOnRightSide : TurretsOnRightSideBase
    {
        public Aiming2Missile1Homing2TurretsOnRightSide() : base(6)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 2;
            Turret = TurretName.TurretHex3;
        }
    }
}
