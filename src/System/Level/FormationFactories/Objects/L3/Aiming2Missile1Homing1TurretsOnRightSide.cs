using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    /// <summary>
    /// A single missile turret on the right side.
    /// </summary>
    public class Aiming2Missile1Homing1TurretsOnRightSide : TurretsOnRightSideBase
    {
        public Aiming2Missile1Homing1TurretsOnRightSide() : base(3)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 1;
            Turret = TurretName.TurretHex3;
        }
    }
}
