using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// The Bally boss. Its stages split its health in the fractions of Data.Stages; each time its
    /// health crosses into the next stage it raises PropertyChanged with "StageChange".
    /// </summary>
    public class Bally : Spacecraft.Spacecraft
    {
        public const string StageChangePropertyName = "StageChange";

        public Bally()
        {
            Name = "Bally";
            DisplayName = "Bally";
        }

        [JsonIgnore]
        public BallyBossData Data { get; private set; }

        public int CurrentStage { get; private set; }

        /// <summary>
        /// Takes the health, speed and stages of the data.
        /// </summary>
        public void SetData(BallyBossData data)
        {
            Data = data;
            Speed = data.Speed;
            SpacecraftHelpers.SetHealth(this, data.Health);
        }

        protected override void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);

            if (propertyName != HealthPropertyName || Data == null) return;

            var stage = SpacecraftHelpers.GetStage(this, Data.Stages);
            if (stage <= CurrentStage) return;

            CurrentStage = stage;
            base.RaisePropertyChanged(StageChangePropertyName);
        }
    }
}
