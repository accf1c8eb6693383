using System.Collections.Generic;
using Assets.Scripts.System.Level;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// The formations of the current level, one for each wave, and the one that killed the
    /// player; neither is saved.
    /// </summary>
    public class FormationMetrics
    {
        public FormationMetrics()
        {
            Formations = new List<IFormationFactory>();
        }

        [JsonIgnore]
        public List<IFormationFactory> Formations { get; set; }

        [JsonIgnore]
        public IFormationFactory FormationThatKilledPlayer { get; private set; }

        /// <summary>
        /// Points FormationThatKilledPlayer at the formation of the given wave, or at none when no
        /// formation was logged for it (a negative index clears it).
        /// </summary>
        public void FormationKilledPlayer(int waveIndex)
        {
            FormationThatKilledPlayer = waveIndex >= 0 && waveIndex < Formations.Count ? Formations[waveIndex] : null;
        }
    }
}
