/*
 * Sets TurretsOnRightSideBase to three TurretHex3 turrets with MaxY 0.8; these assignments follow
 * base(4).
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class Aiming2Missile1Homing3TurretsOnRightSideEasy : TurretsOnRightSideBase
    {
        public Aiming2Missile1Homing3TurretsOnRightSideEasy() : base(4)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretHex3;
        }
    }
}
