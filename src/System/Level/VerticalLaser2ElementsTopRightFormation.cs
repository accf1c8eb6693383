/*
 * Configures two laser turrets starting at ScreenHelpers.TopRightFarPoint, with rotation 0, moving
 * along a vertical path. They spawn 3 s apart at speed 2 instead of the 1.5 s and 3 defaults,
 * while health multiplier and damage keep their defaults. -1 is passed as the minimum level.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level
{
    public class VerticalLaser2ElementsTopRightFormation : LasersFormationBase
    {
        public VerticalLaser2ElementsTopRightFormation()
            : base(
            new LaserFormationConfiguration
            {
                TurretName = TurretName.TurretLaser1.ToString(),
                StartPoint = ScreenHelpers.TopRightFarPoint,
                Rotation = 0,
                NumberOfTurrets = 2,
                SpawnInterval = 3,
                TargetSpeed = 2,
                IsVertical = true

            },
            -1)
        {

        }
    }
}
