/*
 * Very hard tier of the SpaceWinner boss tuning: 22000 health over 18 parts, fire interval 1.25 to
 * 2, head torque 180 to 120, speed 8 to 6.5.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerVeryHardConfig : SpaceWinnerConfig
    {
        public SpaceWinnerVeryHardConfig()
        {
            Health = 22000;
            TotalParts = 18;
            FireRateInterval = new Interval { Start = 1.25f, End = 2f };
            HeadTorqueInterval = new Interval { Start = 180f, End = 120f };
            SpeedInterval = new Interval { Start = 8f, End = 6.5f };
        }
    }
}
