/*
 * Medium tier of the SpaceWinner boss tuning: 10000 health over 14 parts, fire interval 1.75 to 3,
 * head torque 150 to 90, speed 7 to 5.5.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerMediumConfig : SpaceWinnerConfig
    {
        public SpaceWinnerMediumConfig()
        {
            Health = 10000;
            TotalParts = 14;
            FireRateInterval = new Interval { Start = 1.75f, End = 3f };
            HeadTorqueInterval = new Interval { Start = 150f, End = 90f };
            SpeedInterval = new Interval { Start = 7f, End = 5.5f };
        }
    }
}
