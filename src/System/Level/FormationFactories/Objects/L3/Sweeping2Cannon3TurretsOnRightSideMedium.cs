/*
 * Sets TurretsOnRightSideBase to three TurretHex2 turrets with MaxY 0.8; these assignments follow
 * base(3).
 */
using Assets.Scripts.System.Models;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class Sweeping2Cannon3TurretsOnRightSideMedium : TurretsOnRightSideBase
    {
        public Sweeping2Cannon3TurretsOnRightSideMedium() : base(3)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretHex2;
        }
    }
}
