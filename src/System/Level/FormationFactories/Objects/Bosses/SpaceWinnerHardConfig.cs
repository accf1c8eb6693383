/*
 * Hard tier of the SpaceWinner boss tuning: 16000 health over 16 parts, fire interval 1.5 to 2.5,
 * head torque 165 to 105, speed 7.5 to 6.
 */
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.Bosses
{
    public class SpaceWinnerHardConfig : SpaceWinnerConfig
    {
        public SpaceWinnerHardConfig()
        {
            Health = 16000;
            TotalParts = 16;
            FireRateInterval = new Interval { Start = 1.5f, End = 2.5f };
            HeadTorqueInterval = new Interval { Start = 165f, End = 105f };
            SpeedInterval = new Interval { Start = 7.5f, End = 6f };
        }
    }
}
