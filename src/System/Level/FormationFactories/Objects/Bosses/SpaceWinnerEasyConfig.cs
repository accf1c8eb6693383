/*
 * Easy tier of the SpaceWinner boss tuning: 4500 health over 12 parts, fire interval 2 to 3.5,
 * head torque 135 to 75, speed 6.5 to 5.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerEasyConfig : SpaceWinnerConfig
    {
        public SpaceWinnerEasyConfig()
        {
            Health = 4500;
            TotalParts = 12;
            FireRateInterval = new Interval { Start = 2f, End = 3.5f };
            HeadTorqueInterval = new Interval { Start = 135f, End = 75f };
            SpeedInterval = new Interval { Start = 6.5f, End = 5f };
        }
    }
}
