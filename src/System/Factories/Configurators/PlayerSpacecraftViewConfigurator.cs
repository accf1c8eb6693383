/*
 * Turns a spawned spacecraft into the player's ship. After the shared spacecraft step assigns the
 * model, Configure adds the runtime feature and screen-bounds components, locks rotation, drops
 * the polygon collider and attaches the player control modules. It then registers the same four
 * observable configs with both the perk controller and the consumable controller, so features and
 * consumables can reach the ship, its model and the player controller.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules;
using Assets.Scripts.System.Modules.Perk;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    public class PlayerSpacecraftViewConfigurator :
        SpacecraftConfiguratorBase<PlayerSpacecraftViewConfigOptions>
    {
        public PlayerSpacecraftViewConfigurator()
        {

        }

        [Inject]
        public SpacecraftModuleFactory SpacecraftModuleFactory { get; set; }

        [Inject]
        public PerkController PerkController { get; set; }

        [Inject]
        public ConsumableController ConsumableController { get; set; }

        [Inject]
        public PlayerController PlayerController { get; set; }

        protected override void Configure(GameObject o,
                                          GameObjectCreatorParams param,
                                          PlayerSpacecraftViewConfigOptions
                                              config)
        {
            // The base step puts config.Spacecraft on the child SpacecraftView and logs the spawn.
            // Tag, layer, name and parent were already set before Configure was reached.
            base.Configure(o, param, config);

            o.AddComponent<RuntimeFeatureModule>();
            // The prefab must carry a Rigidbody2D; otherwise GetComponent returns null and this
            // line throws.
            o.GetComponent<Rigidbody2D>().freezeRotation = true;
            // Unity's Destroy takes effect at the end of the frame, so the collider still exists
            // for the rest of this call.
            Object.Destroy(o.GetComponent<PolygonCollider2D>());
            o.AddComponent<Scenes.Levels.Views.EnsureInsideScreenBehaviour>();


            SpacecraftModuleFactory.AddPlayerControlModules(o,
                                                            GetConfig(param).Spacecraft);

            // Setup observable items for features and consumables
            PerkController.Configure(new SpacecraftObservableFeatureConfig(config.Spacecraft));
            PerkController.Configure(new FeatureConfig());
            PerkController.Configure(new SpacecraftFeatureConfig(config.Spacecraft, o));
            PerkController.Configure(new PlayerControllerObservableFeatureConfig(
                PlayerController, o
                ));
            
            // The consumable controller receives its own fresh config instances, in the same order
            // the perk controller got them above.
            ConsumableController.Configure(new SpacecraftObservableFeatureConfig(config.Spacecraft));
            ConsumableController.Configure(new FeatureConfig());
            ConsumableController.Configure(new SpacecraftFeatureConfig(config.Spacecraft, o));
            ConsumableController.Configure(new PlayerControllerObservableFeatureConfig(
                PlayerController, o
                ));
        }
    }
}
