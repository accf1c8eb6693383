using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Behaviours.Pathing;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Sets up an enemy ship: its weapons modules get the spacecraft's loadout, slots and firing
    /// configuration (a turret's own, when it has one), a turret's weapons turn as its data says,
    /// and a ship with a path follows it.
    /// </summary>
    public class EnemySpacecraftViewConfigurator : SpacecraftConfiguratorBase<EnemySpacecraftViewConfigOptions>
    {
        public EnemySpacecraftViewConfigurator()
        {
        }

        [Inject]
        public IAudioService AudioService { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, EnemySpacecraftViewConfigOptions config)
        {
            base.Configure(o, param, config);

            var spacecraft = config.Spacecraft;
            var turret = spacecraft.EnemyConfiguration == null ? null : spacecraft.EnemyConfiguration.Turret;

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
                    controlled.Configuration = turret != null && turret.TurretFiringConfigurations != null
                        ? turret.TurretFiringConfigurations[0]
                        : spacecraft.EnemyFiringConfiguration;
                }

                if (turret != null && turret.Rotation != null)
                {
                    Turn(module.gameObject, turret.Rotation);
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

        /// <summary>
        /// A turret's weapons turn toward the player's ship, or sweep through their angles, at the
        /// turret's angular speed.
        /// </summary>
        private void Turn(GameObject weapons, RotationBehaviour rotation)
        {
            AutonomousRotationBehaviour behaviour;
            if (rotation.LookAtPlayer)
            {
                var lookAt = weapons.AddComponent<LookAtBehaviour>();
                lookAt.Target = SpacecraftMapper.Player.transform;
                behaviour = lookAt;
            }
            else if (rotation.Angles != null && rotation.Angles.Count > 0)
            {
                var sweeping = weapons.AddComponent<SweepingBehaviour>();
                sweeping.AnglesList = rotation.Angles;
                behaviour = sweeping;
            }
            else
            {
                return;
            }
            behaviour.AngularSpeed = rotation.AngularSpeed;
        }
    }
}
