/*
 * Very easy tier of the SpaceWinner boss tuning: 1800 health over 10 parts, fire interval 2.5 to
 * 4, head torque 120 to 60, speed 6 to 4.5.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerVeryEasyConfig : SpaceWinnerConfig
    {
        public SpaceWinnerVeryEasyConfig()
        {
            Health = 1800;
            TotalParts = 10;
            FireRateInterval = new Interval { Start = 2.5f, End = 4f };
            HeadTorqueInterval = new Interval { Start = 120f, End = 60f };
            SpeedInterval = new Interval { Start = 6f, End = 4.5f };
        }
    }
}
