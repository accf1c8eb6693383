/*
 * Configures three laser turrets starting at ScreenHelpers.TopRightFarPoint, rotated 90 degrees
 * and moving along a horizontal path. Speed, health multiplier, damage and spawn interval stay at
 * their defaults, and -1 is passed as the minimum level.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level
{
    public class HorizontalLaser3ElementsTopRightFormation : LasersFormationBase
    {
        public HorizontalLaser3ElementsTopRightFormation()
            : base(
            new LaserFormationConfiguration
            {
                TurretName = TurretName.TurretLaser1.ToString(),
                StartPoint = ScreenHelpers.TopRightFarPoint,
                Rotation = 90,
                NumberOfTurrets = 3,
                                },
            -1)
        {

        }
    }
}
