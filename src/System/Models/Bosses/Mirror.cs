using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// The Mirror boss. Its stages split its health in the fractions of HealthStages; each time
    /// its health crosses into the next stage it raises PropertyChanged with "StageChange".
    /// </summary>
    public class Mirror : Spacecraft.Spacecraft
    {
        public const string StageChangePropertyName = "StageChange";

        public Mirror()
        {
            Name = "Mirror";
            DisplayName = "Mirror";
        }

        [JsonIgnore]
        public MirrorBossData Data { get; private set; }

        public float[] HealthStages { get; private set; }

        public int CurrentStage { get; private set; }

        public void SetData(MirrorBossData data)
        {
            Data = data;
            HealthStages = data.Stages;
            SpacecraftHelpers.SetHealth(this, data.Health);
        }

        protected override void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);

            if (propertyName != HealthPropertyName || HealthStages == null) return;

            var stage = SpacecraftHelpers.GetStage(this, HealthStages);
            if (stage <= CurrentStage) return;

            CurrentStage = stage;
            base.RaisePropertyChanged(StageChangePropertyName);
        }
    }
}
