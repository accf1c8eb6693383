/*
 * Counts enemy spawns by name, keeping bosses in their own counter. For regular enemies with an
 * enemy configuration, it also counts the configuration's model and sub-model values as strings.
 * The model and sub-model counters are excluded from JSON, so they start empty after a load, and
 * the lazy getters replace any null counter with a new one.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Slam.Model
{
    public class SpacecraftMetrics
    {
        public SpacecraftMetrics()
        {
            Appearances = new EventCounter();
        }

        public EventCounter Appearances { get; set; }

        private EventCounter _appearanceModels;

        [JsonIgnore]
        public EventCounter AppearanceModels
        {
            get { return _appearanceModels ?? (_appearanceModels = new EventCounter()); }
            set { _appearanceModels = value; }
        }

        private EventCounter _appearancesSubModels;

        [JsonIgnore]
        public EventCounter AppearancesSubModels
        {
            get { return _appearancesSubModels ?? (_appearancesSubModels = new EventCounter()); }
            set { _appearancesSubModels = value; }
        }

        private EventCounter _bossesAppearances;
        public EventCounter BossesAppearances
        {
            get { return _bossesAppearances ?? (_bossesAppearances = new EventCounter()); }
            set { _bossesAppearances = value; }
        }

        /// <summary>
        /// A boss is counted only in BossesAppearances, never in Appearances or the model counters.
        /// </summary>
        public void Spawn(Spacecraft s)
        {
            if (s.Type == SpacecraftType.Boss)
            {
                BossesAppearances.Increment(s.Name);
            }
            else
            {
                Appearances.Increment(s.Name);
                if (s.EnemyConfiguration != null)
                {
                    AppearanceModels.Increment(s.EnemyConfiguration.Model.ToString());
                    AppearancesSubModels.Increment(s.EnemyConfiguration.SubModel.ToString());
                }
            }
        }
    }
}
