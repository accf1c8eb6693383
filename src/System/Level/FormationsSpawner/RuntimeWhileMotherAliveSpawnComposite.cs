/*
 * Spawns child waves in a coroutine for as long as a group of mother spacecraft is alive. The
 * mothers come from their own spawners and are spawned first. Their ships are added to one
 * aggregator, and the health of that aggregated spacecraft controls the loop. Outside callers see
 * only the mothers' ships and count.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationFactories.LevelGenerationUpdates;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Waves;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using System.Linq;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class RuntimeWhileMotherAliveSpawnComposite : IFormationSpawner
    {
        private readonly Queue<float> _spawnDelays;

        private readonly Queue<FormationFactoryHelpersBase> _spawners;
        private readonly IEnumerable<IFormationSpawner> _motherSpawners;
        private readonly InjectionProxy<WaveController> _waveControllerProxy;
        private readonly LevelGenerationOptions _levelGenerationOptions;
        private readonly FormationAutoConfigOptions _config;
        private readonly FormationFactoryHelpersBase _formationFactory;
        private SpacecraftAggregator<Spacecraft,Spacecraft> _motherSpacecraftAggregator;

        /// <summary>
        /// This is the spacecraft given to the aggregator. Its Health is the only value checked to
        /// decide whether the mothers are alive.
        /// </summary>
        private Spacecraft _motherAggregatedSpacecraft;

        public RuntimeWhileMotherAliveSpawnComposite(List<float> spawnDelays,
                                                      IEnumerable<IFormationSpawner> motherSpawners,
                                                      IEnumerable<FormationFactoryHelpersBase> spawners,
                                                      LevelGenerationOptions levelGenerationOptions,
                                                      FormationAutoConfigOptions config,
                                                      FormationFactoryHelpersBase formationFactory,
                                                      InjectionProxy<WaveController> waveControllerProxy)
        {
            _motherSpawners = motherSpawners;
            _spawners = new Queue<FormationFactoryHelpersBase>(spawners);
            _spawnDelays = new Queue<float>(spawnDelays);
            _levelGenerationOptions = levelGenerationOptions;
            _config = config;
            _formationFactory = formationFactory;
            _waveControllerProxy = waveControllerProxy;
            ConfigureMothers();
        }
        /// <summary>
        /// Uses the same delay after every wave, with one copy of timeBetweenSpawns per factory.
        /// For example, three factories and 2f give delays of 2, 2 and 2, and no factories give an
        /// empty queue.
        /// </summary>
        public RuntimeWhileMotherAliveSpawnComposite(float timeBetweenSpawns, 
                                                IEnumerable<IFormationSpawner> motherSpawners,
                                                IEnumerable<FormationFactoryHelpersBase> spawners, 
                                                LevelGenerationOptions levelGenerationOptions, 
                                                FormationAutoConfigOptions config, 
                                                FormationFactoryHelpersBase formationFactory, 
                                                InjectionProxy<WaveController> waveControllerProxy)
        {
            _motherSpawners = motherSpawners;
            _spawners = new Queue<FormationFactoryHelpersBase>(spawners);
            _spawnDelays = new Queue<float>();
            // The loop counts the factory queue built just above, so the factories must be queued
            // before it runs.
            for (int i = 0; i < _spawners.Count; i++)
                _spawnDelays.Enqueue(timeBetweenSpawns);

            _levelGenerationOptions = levelGenerationOptions;
            _config = config;
            _formationFactory = formationFactory;
            _waveControllerProxy = waveControllerProxy;
            ConfigureMothers();
        }

        public ICollection<Spacecraft> GetSpacecrafts()
        {
            // Only the mothers' ships are reported; children spawned later are not included.
            return _motherSpawners.SelectMany(s => s.GetSpacecrafts()).ToList();
        }

        public int NrOfShips => _motherSpawners.Sum(s => s.NrOfShips);
        public void Spawn()
        {
            Coroutiner.StartCoroutine(StartSpawn()); 
        }

        private IEnumerator StartSpawn()
        {
            // The mothers spawn in the same frame in which Spawn is called, before the first
            // health check.
            foreach (var m in _motherSpawners)
                m.Spawn();


            // Children take only these four settings from the config, and SetWeapons comes from
            // SetWeaponsOnChildren. All other options keep their defaults.
            var childrenConfig = new FormationAutoConfigOptions()
            {
                ReplaceEnemyFiringConfiguration = _config.ReplaceEnemyFiringConfiguration,
                SetEnemyFiringConfiguration = _config.SetEnemyFiringConfiguration,
                SetHealth = _config.SetHealth,
                SetWeapons = _config.SetWeaponsOnChildren
            };

            // Health is checked before each wave, so mothers already at zero health produce no
            // children.
            while (MotherIsAlive())
            {
                var toSpawn = CollectionHelpers.DequeueEnqueue(_spawners);
                var delay = CollectionHelpers.DequeueEnqueue(_spawnDelays);

                var spawned = toSpawn.CreateFormation(_levelGenerationOptions, childrenConfig);

                // There is no per-ship hook on this path, only balancing with the children's
                // config.
                foreach (var s in spawned.GetSpacecrafts())
                    _formationFactory.Balance(_levelGenerationOptions, s, childrenConfig);

                _waveControllerProxy.Proxy.AttachWave(new Wave(spawned));

                // The delay taken on this pass is the wait after this pass's wave.
                yield return new WaitForSeconds(delay);
            }
        }

        private bool MotherIsAlive()
        {
            // A health of zero or below counts as dead.
            return _motherAggregatedSpacecraft.Health > 0f;
        }

        private void ConfigureMothers()
        {
            // A fresh Spacecraft is created as the aggregator's target and kept for the health
            // check.
            _motherAggregatedSpacecraft = new Spacecraft();
            _motherSpacecraftAggregator = new SpacecraftAggregator<Spacecraft, Spacecraft>(_motherAggregatedSpacecraft);

            // This runs from the constructor, so every ship from every mother spawner is added
            // before Spawn is called.
            foreach (var sp in _motherSpawners.SelectMany(s => s.GetSpacecrafts()))
                _motherSpacecraftAggregator.Add(sp);
        }
    }
}
