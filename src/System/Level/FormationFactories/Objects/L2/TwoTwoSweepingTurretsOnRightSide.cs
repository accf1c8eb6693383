using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    /// <summary>
    /// Two sweeping two-cannon turrets on the right side.
    /// </summary>
    public class TwoTwoSweepingTurretsOnRightSide : TurretsOnRightSideBase
    {
        public TwoTwoSweepingTurretsOnRightSide() : base(2)
        {
            MaxY = 0.8f;
            NumberOfSpacecrafts = 2;
            Turret = TurretName.TurretHex2;
        }
    }
}
