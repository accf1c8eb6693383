/*
 * Base for formations that pair one or more mother spawners with three miner streams entering from
 * the bottom, top and left. The constructor stores a SquidsInMotherFormationConfig and exposes
 * only its firing configuration as FormationConfiguration. CreateFormation resolves the mothers
 * through the abstract GetMothers, pushes the config's quantity, speed and interval into each
 * injected miner formation, and lists them as spawners. It then applies the config's spawn delay
 * and builds the runtime formation. Subclasses supply only the mothers and the config values.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Aggregators;
using Assets.Scripts.System.Level.FormationFactories.Objects.L4;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L6
{
    public abstract class MinerAsSpawnersWithMotherFormationBase : RuntimeMotherFormationFactoryBase
    {
        private readonly float _spawnDelay;

        /// <summary>
        /// The three miner formations are injected instances whose Configuration objects
        /// CreateFormation overwrites on every call.
        /// </summary>
        [Inject]
        public MinerFromBottomFormation MinerFromBottomFormation { get; set; }

        [Inject] public MinerFromTopFormation MinerFromTopFormation { get; set; }

        [Inject] public MinerFromLeftFormation MinerFromLeftFormation { get; set; }
        
        /// <summary>
        /// Holds the per-subclass values. CreateFormation reads it on each call, so changing it
        /// after construction affects later formations.
        /// </summary>
        private SquidsInMotherFormationConfig _squidsInMotherFormationConfig;

        protected MinerAsSpawnersWithMotherFormationBase(int minLevel, SquidsInMotherFormationConfig configuration) : base(minLevel)
        {
            this._squidsInMotherFormationConfig = configuration;
            // Only the firing configuration is carried over. Quantity, speed, interval and delay
            // are applied in CreateFormation instead.
            this.FormationConfiguration = new FormationConfiguration()
            {
                EnemyFiringConfiguration = _squidsInMotherFormationConfig.EnemyFiringConfiguration
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Mothers are created first, with the caller's config, before the
            // SetEnemyFiringConfiguration and SetWeapons flags are cleared below.
            Mothers = GetMothers(options, config);
            // Each miner stream gets the same count, target speed and spawn interval. For example,
            // Quantity 6 makes each of the three streams spawn a count of 6.
            MinerFromBottomFormation.Configuration.Count = this._squidsInMotherFormationConfig.Quantity;
            MinerFromTopFormation.Configuration.Count = this._squidsInMotherFormationConfig.Quantity;
            MinerFromLeftFormation.Configuration.Count = this._squidsInMotherFormationConfig.Quantity;
            MinerFromBottomFormation.Configuration.TargetSpeed = this._squidsInMotherFormationConfig.Speed;
            MinerFromTopFormation.Configuration.TargetSpeed = this._squidsInMotherFormationConfig.Speed;
            MinerFromLeftFormation.Configuration.TargetSpeed = this._squidsInMotherFormationConfig.Speed;
            MinerFromBottomFormation.Configuration.SpawnInterval = this._squidsInMotherFormationConfig.SpawnInterval;
            MinerFromTopFormation.Configuration.SpawnInterval = this._squidsInMotherFormationConfig.SpawnInterval;
            MinerFromLeftFormation.Configuration.SpawnInterval = this._squidsInMotherFormationConfig.SpawnInterval;
            // Order is bottom, top, left.
            this.Spawners = new List<FormationFactoryHelpersBase>()
            {
                this.MinerFromBottomFormation,
                this.MinerFromTopFormation,
                this.MinerFromLeftFormation
            };
            // These flags are written to the caller's options object. The runtime formation below
            // is built with a fresh default options instance, not with this one.
            config.SetEnemyFiringConfiguration = false;
            config.SetWeapons = false;
            // The delay is set after Spawners is assigned.
            SetDelays(this._squidsInMotherFormationConfig.SpawnDelay);
            return CreateRuntimeFormation(options, new FormationAutoConfigOptions());
        }

        /// <summary>
        /// Implementations build and return the mother spawners. The result replaces Mothers on
        /// every CreateFormation call.
        /// </summary>
        protected abstract List<IFormationSpawner> GetMothers(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
