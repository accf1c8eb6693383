/*
 * Sets TurretsOnRightSideBase to three TurretLaser1 turrets with a lower MaxY of 0.5; these
 * assignments follow base(4).
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    public class Aiming3LaserTurretsOnRightSideMedium : TurretsOnRightSideBase
    {
        public Aiming3LaserTurretsOnRightSideMedium() : base(4)
        {
            MaxY = 0.5f;
            NumberOfSpacecrafts = 3;
            Turret = TurretName.TurretLaser1;
        }
    }
}
