/*
 * Spawns waves in a coroutine for as long as a condition holds. On each pass it builds a formation
 * from the next factory, adjusts and balances its ships, attaches it as a wave and then waits the
 * next delay. Outside callers see only the mock spawner's spacecraft and ship count, and when the
 * loop ends those mock ships are reported destroyed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationFactories.LevelGenerationUpdates;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Waves;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class RuntimeConditionalSpawnComposite : IFormationSpawner
    {
        /// <summary>
        /// This is protected so a subclass can swap in a new delay queue. The loop reads from
        /// whichever queue is current on each pass.
        /// </summary>
        protected Queue<float> SpawnDelays;

        private readonly Func<bool> _condition;
        private readonly Queue<FormationFactoryHelpersBase> _spawners;
        private readonly InjectionProxy<WaveController> _waveControllerProxy;
        private readonly LevelGenerationOptions _levelGenerationOptions;
        private readonly FormationAutoConfigOptions _config;
        private readonly FormationFactoryHelpersBase _formationFactory;
        private readonly IFormationSpawner _mockSpawner;

        public RuntimeConditionalSpawnComposite(List<float> spawnDelays,
                                         Func<bool> condition,
                                         IEnumerable<FormationFactoryHelpersBase> spawners,
                                         LevelGenerationOptions levelGenerationOptions,
                                         FormationAutoConfigOptions config,
                                         FormationFactoryHelpersBase formationFactory,
                                         InjectionProxy<WaveController> waveControllerProxy,
                                         Spacecraft mockSpacecraft = null)
        {
            _condition = condition;
            _spawners = new Queue<FormationFactoryHelpersBase>(spawners);
            _waveControllerProxy = waveControllerProxy;
            _levelGenerationOptions = levelGenerationOptions;
            _config = config;
            _formationFactory = formationFactory;
            SpawnDelays = new Queue<float>(spawnDelays);

            // When no spacecraft is given, the mock spawner is built with its parameterless
            // constructor.
            if (mockSpacecraft == null)
                _mockSpawner = new MockFormationSpawner();
            else
                _mockSpawner = new MockFormationSpawner(mockSpacecraft);
        }

        public ICollection<Spacecraft> GetSpacecrafts()
        {
            return _mockSpawner.GetSpacecrafts();
        }
        public int NrOfShips => _mockSpawner.NrOfShips;

        public void Spawn()
        {
            // The start hook runs before the coroutine is started, so anything it does happens
            // before the first condition check.
            OnSpawnStart();

            Coroutiner.StartCoroutine(StartSpawn());
        }
        protected virtual void OnSpawnStart() { }
        
        private IEnumerator StartSpawn()
        {
            // The condition is checked before every wave, including the first. If it is false at
            // once, no wave spawns and the mock ships are reported destroyed straight away.
            while (_condition())
            {
                // The delay taken here is the wait after this pass's wave, not before it.
                var delay = CollectionHelpers.DequeueEnqueue(SpawnDelays);
                var toSpawn = CollectionHelpers.DequeueEnqueue(_spawners);
              
                var spawned = toSpawn.CreateFormation(_levelGenerationOptions, _config);

                foreach (var s in spawned.GetSpacecrafts())
                {
                    // The subclass hook runs before Balance, so balancing sees its changes.
                    ProcessShip(s);
                    _formationFactory.Balance(_levelGenerationOptions, s, _config);
                }
   
                _waveControllerProxy.Proxy.AttachWave(new Wave(spawned));

                yield return new WaitForSeconds(delay);
            }

            // These are the same ships that GetSpacecrafts reported, so the wave controller is
            // told of their destruction only after the condition has failed.
            foreach (var s in _mockSpawner.GetSpacecrafts())
                _waveControllerProxy.Proxy.SpacecraftDestroyed(s, true);
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to change each new ship.
        /// </summary>
        protected virtual void ProcessShip(Spacecraft s){ }
    }
}
