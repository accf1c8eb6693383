using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    /// <summary>
    /// Four sweeping two-cannon turrets on the right side.
    /// </summary>
    public class Sweeping2Cannon4TurretsOnRightSideHard : TurretsOnRightSideBase
    {
        public Sweeping2Cannon4TurretsOnRightSideHard() : base(4)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 4;
            Turret = TurretName.TurretHex2;
        }
    }
}
