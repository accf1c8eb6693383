/*
 * Spacecraft subtype that adds stage counters, loadouts, weapon module states, an explosion type,
 * a list of spawning Babushkas and a reference to a main spacecraft.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas
{
    public class Babushka : Spacecraft
    {
        
        /// <summary>
        /// Redeclared with new but forwarding to base.Name, so reading or writing through either
        /// type uses the same value.
        /// </summary>
        public new string Name {
            get { return base.Name; }
            set {
                base.Name = value;
            }
        }
        public List<Babushka> SpawningSpacecrafts { get; set; }
        public int CurrentStage { get; set; }
        public int TotalInStage { get; set; }
        public List<Loadout> Loadouts { get; set; }
        public List<BabushkaWeaponsModuleState> WeaponModuleActiveStates { get; set; }
        public ExplosionType ExplosionType { get; set; }
        public Spacecraft MainBabushka { get; set; }
    }
}
