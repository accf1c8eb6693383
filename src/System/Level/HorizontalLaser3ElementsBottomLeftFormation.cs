/*
 * Configures a three-turret laser formation that starts at ScreenHelpers.BottomLeftFarPoint, is
 * rotated -90 degrees and moves along a horizontal path. Other settings keep the
 * LaserFormationConfiguration defaults, and -1 is passed as the minimum level.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level
{
    public class HorizontalLaser3ElementsBottomLeftFormation : LasersFormationBase
    {
        public HorizontalLaser3ElementsBottomLeftFormation()
            : base(
            new LaserFormationConfiguration
            {
                TurretName = TurretName.TurretLaser1.ToString(),
                StartPoint = ScreenHelpers.BottomLeftFarPoint,
                Rotation = -90,
                NumberOfTurrets = 3,
                                },
            -1)
        {

        }
    }
}
