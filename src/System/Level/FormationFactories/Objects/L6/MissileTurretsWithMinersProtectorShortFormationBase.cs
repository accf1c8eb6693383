/*
 * Base for formations where turret spawners act as mothers while a very light vertical miner swarm
 * is spawned alongside them. CreateFormation asks the subclass for turrets, sets the miner swarm
 * as the only spawner, and replaces Configuration with one carrying the miner firing configuration
 * given at construction. It then applies a fixed 6.5-second delay and creates the runtime
 * formation with fresh default options.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L2;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.System.Models;
using Random = UnityEngine.Random;
using Vector3 = UnityEngine.Vector3;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public abstract class MissileTurretsWithMinersProtectorShortFormationBase : RuntimeMotherFormationFactoryBase
    {
        /// <summary>
        /// Firing configuration for the miners. CreateFormation puts it into a new
        /// FormationConfiguration on each call.
        /// </summary>
        private readonly EnemyFiringConfiguration _minerConfig;

        [Inject] public VerticalMinerSwarmFormationVeryLight VerticalMinerSwarmFormationLight { get; set; }

        /// <summary>
        /// Passed to SetDelays on every call, so all subclasses share this delay.
        /// </summary>
        private const float SpawnDelay = 6.5f;

        protected MissileTurretsWithMinersProtectorShortFormationBase(int minLevel, EnemyFiringConfiguration minerConfig) : base(minLevel)
        {
            this._minerConfig = minerConfig;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Turrets are built first, with the caller's config, before the flags below change it.
            Mothers = GetTurrets(options, config);
            this.Spawners = new List<FormationFactoryHelpersBase>()
            {
                this.VerticalMinerSwarmFormationLight
            };
            // Unlike the miner-spawner base, this enables enemy firing configuration on the
            // caller's config while still disabling weapons.
            config.SetEnemyFiringConfiguration = true;
            config.SetWeapons = false;
            // A new Configuration is built on each call, so the miner firing setup cannot be
            // changed from outside between calls.
            this.Configuration = new FormationConfiguration()
            {
                EnemyFiringConfiguration = this._minerConfig
            };
            SetDelays(SpawnDelay);
            return CreateRuntimeFormation(options, new FormationAutoConfigOptions()); 
        }

        /// <summary>
        /// Returns the turret spawners used as mothers.
        /// </summary>
        protected abstract List<IFormationSpawner> GetTurrets(LevelGenerationOptions options,
            FormationAutoConfigOptions config);
    }
}
