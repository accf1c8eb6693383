using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators
{
    /// <summary>
    /// Configures boss parts; only body parts get extra setup here.
    /// </summary>
    public class SpaceWinnerPartViewConfigurator
        : SpacecraftConfiguratorBase<SpaceWinnerViewConfigOptions>
    {
        public SpaceWinnerPartViewConfigurator()
        {

        }

        [Inject]
        public EnemySpacecraftViewConfigurator EnemySpacecraftViewConfigurator { get; set; }

        protected override void Configure(GameObject o, GameObjectCreatorParams param, SpaceWinnerViewConfigOptions config)
        {
            // Heads and tails get the base spacecraft configuration; a body is configured as an enemy.
            if (config.NewPart.PartType == SpaceWinnerPartType.Body)
            {
                //HACKS: Initialize as a common enemy but setup the bullet patterns as the turret.
                //Default turret (main body) is not launching bullets
                EnemySpacecraftViewConfigurator.Configure(o, param);
                // The turret module is pointed at the new part so it fires that part's patterns.
                o.GetComponentInChildren<IntermitentFiringTurretWeaponsModuleView>().Spacecraft = config.NewPart;
            }
            else
            {
                base.Configure(o, param, config);
            }
        }
    }
}
