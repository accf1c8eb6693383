using Assets.Scripts.System.Behaviours.Pathing;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Sets up an enemy ship: its weapons modules get the spacecraft's loadout, slots and firing
    /// configuration, and a ship with a path follows it.
    /// </summary>
    public class EnemySpacecraftViewConfigurator : SpacecraftConfiguratorBase<EnemySpacecraftViewConfigOptions>
    {
        public EnemySpacecraftViewConfigurator()
        {
        }

        [Inject]
        public IAudioService AudioService { get; set; }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, EnemySpacecraftViewConfigOptions config)
        {
            base.Configure(o, param, config);

            var spacecraft = config.Spacecraft;

            // A ship whose prefab brings no weapons module fires through the controlled enemy one,
            // as the player's ship gets its module from the weapons module factory.
            if (o.GetComponentInChildren<SpacecraftWeaponsModuleView>() == null &&
                spacecraft.Loadout != null && spacecraft.Loadout.Count > 0)
            {
                o.AddComponent<ControlledEnemyWeaponsModuleView>();
            }

            foreach (var module in o.GetComponentsInChildren<SpacecraftWeaponsModuleView>())
            {
                module.Spacecraft = spacecraft;
                module.Loadout = spacecraft.Loadout;
                module.Slots = spacecraft.Slots;
                module.Arsenal = spacecraft.Arsenal;
                module.AudioService = AudioService;

                var controlled = module as ControlledEnemyWeaponsModuleView;
                if (controlled != null && controlled.Configuration == null)
                {
                    controlled.Configuration = spacecraft.EnemyFiringConfiguration;
                }
            }

            var path = spacecraft.EnemyConfiguration == null ? null : spacecraft.EnemyConfiguration.Path;
            if (path != null && o.GetComponent<AiNavigationModule>() == null)
            {
                var navigation = o.AddComponent<EnemyPathingNavigationModule>();
                navigation.Spacecraft = spacecraft;
                navigation.Path = path;
            }
        }
    }
}
