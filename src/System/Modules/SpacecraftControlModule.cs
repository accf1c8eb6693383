/*
 * Holds references to a spacecraft's weapons, navigation and drone modules. The factory turns a
 * GameObject into the player by tagging and naming it "Player", then delegating to the injected
 * weapons and navigation factories.
 */
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Drone;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Modules
{
    public class SpacecraftControlModule : MonoBehaviour
    {
        public WeaponsModuleView WeaponsModuleView;
        public NavigationModule NavigationModule;
        public DroneModule DroneModule;
    }

    public class SpacecraftModuleFactory
    {
        [Inject]
        public WeaponsModuleFactory WeaponsModuleFactory { get; set; }

        [Inject]
        public NavigationModuleFactory NavigationModuleFactory { get; set; }
   
        public void AddPlayerControlModules(GameObject gameObject, Spacecraft spacecraft)
        {
            // The tag and name are set before either factory runs. Both injected factories must be
            // present before this is called.
            gameObject.tag = "Player";
            gameObject.name = "Player";
            WeaponsModuleFactory.AddPlayerWeapons(gameObject, spacecraft);
            NavigationModuleFactory.AddPlayerNavigation(gameObject, spacecraft);
        }
    }
}
