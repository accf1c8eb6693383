using System.Collections.Generic;
using Assets.Scripts.System.Helpers;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// The Homunculus boss. CalculateStages splits its health into stages by fractions; UpdateStage
    /// moves CurrentStage forward as the health falls (the view may move it forward too, it never
    /// goes back). Heads holds the heads it brings in its last stages.
    /// </summary>
    public class Homunculus : Spacecraft.Spacecraft
    {
        public Homunculus()
        {
            DisplayName = "Homunculus";
        }

        private float[] _stageLives = new float[0];

        public int CurrentStage { get; set; }

        [JsonIgnore]
        public List<HomunculusPart> Heads { get; set; }

        /// <summary>
        /// Turns the fractions of the current health into the health each stage lasts.
        /// </summary>
        public void CalculateStages(float[] healthStages)
        {
            _stageLives = new float[healthStages.Length];
            for (var i = 0; i < healthStages.Length; i++)
            {
                _stageLives[i] = healthStages[i] * Health;
            }
        }

        public float GetTotalLifeForStage(int stage)
        {
            return _stageLives[stage];
        }

        public void UpdateStage()
        {
            if (_stageLives.Length == 0) return;

            var total = 0f;
            foreach (var life in _stageLives) total += life;

            var lost = total - Health;
            var stage = _stageLives.Length - 1;
            var cumulated = 0f;
            for (var i = 0; i < _stageLives.Length; i++)
            {
                cumulated += _stageLives[i];
                if (lost < cumulated)
                {
                    stage = i;
                    break;
                }
            }

            if (stage > CurrentStage) CurrentStage = stage;
        }
    }
}
