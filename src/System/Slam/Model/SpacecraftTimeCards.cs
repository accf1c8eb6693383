/*
 * Accumulates time per spacecraft name using Unity's Time.time. PunchIn marks a start, and
 * PunchOut adds the span since that start to the craft's running total.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Slam.Model
{
    public class SpacecraftTimeCards :  Dictionary<string, TimeSpan>
    {
        private TimeSpan _punchInTime;

        private TimeSpan _punchOutTime;

        public SpacecraftTimeCards()
        {
        }

        public void PunchIn()
        {
            _punchInTime = TimeSpan.FromSeconds(UnityEngine.Time.time);
        }

        public void PunchOut(Spacecraft spacecraft)
        {
            _punchOutTime = TimeSpan.FromSeconds(UnityEngine.Time.time);
            Record(spacecraft.Name);
        }

        /// <summary>
        /// Example: punching in at 10 s and out at 25 s adds 15 s to the existing total. Before any
        /// PunchIn the start is zero.
        /// </summary>
        private void Record(string spacecraft)
        {
            var timeSpan = _punchOutTime.Subtract(_punchInTime);
            if(ContainsKey(spacecraft)){
                this[spacecraft] = this[spacecraft].Add(timeSpan);
            }else{
                this[spacecraft] = timeSpan;
            }
        }
    }
}
