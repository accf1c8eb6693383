using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh;
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Assets.Scripts.System.Modules.Weapons;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// The Gilgamesh boss. Its stage follows its health in percent of its initial health against
    /// Config.HealthStages: it is in the first stage whose threshold the health is still above.
    /// The firing states are kept per difficulty; the views are set when it is spawned.
    /// </summary>
    public class Gilgamesh : Spacecraft.Spacecraft
    {
        public Gilgamesh()
        {
            DisplayName = "Gilgamesh";
        }

        [JsonIgnore]
        public GilgameshConfig Config { get; set; }

        public int CurrentStage { get; private set; }

        public int MaxFiringAllowed { get; set; }

        [JsonIgnore]
        public List<GilgameshWeaponModuleState>[] GilgameshVisibleWeaponModuleStates { get; set; }

        [JsonIgnore]
        public List<GilgameshWeaponModuleState>[] GilgameshInvisibleWeaponModuleStates { get; set; }

        [JsonIgnore]
        public GilgameshView GilgameshView { get; set; }

        [JsonIgnore]
        public GilgameshWeaponsModuleView VisibleWeaponsModuleView { get; set; }

        [JsonIgnore]
        public GilgameshWeaponsModuleView InvisibleWeaponsModuleView { get; set; }

        public void UpdateStage()
        {
            if (Config == null || Config.HealthStages == null || InitialHealth == null || InitialHealth.Value <= 0) return;

            var percentage = 100f * Health / InitialHealth.Value;
            var stage = Config.HealthStages.Length - 1;
            for (var i = 0; i < Config.HealthStages.Length; i++)
            {
                if (percentage > Config.HealthStages[i])
                {
                    stage = i;
                    break;
                }
            }

            if (stage > CurrentStage) CurrentStage = stage;
        }
    }
}
