/*
 * Sets up two HexHex3 turrets on the right side, with MaxY 0.8. The inherited turret base does the
 * work, and these values are assigned after its constructor so they override it.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class Aiming2Cannon2TurretsOnRightSideEasy : TurretsOnRightSideBase
    {
        public Aiming2Cannon2TurretsOnRightSideEasy() : base(3)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 2;
            Turret = TurretName.TurretHex3;
        }
    }
}
