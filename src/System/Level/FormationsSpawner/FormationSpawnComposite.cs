/*
 * Spawns several child formations one after another, with a pause after each, and reports all
 * their ships as one formation. Spawn hands a coroutine to Coroutiner. That coroutine calls each
 * child's Spawn in enumeration order, then waits the delay at the same index. When the delay list
 * is shorter than the children, it reuses the last delay. GetSpacecrafts and NrOfShips enumerate
 * the children again on every call, so they reflect the children's current state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class FormationSpawnComposite : IFormationSpawner
    {
        /// <summary>
        /// One delay per child, matched by position. Each delay is waited after that child has
        /// spawned, including after the last child.
        /// </summary>
        private readonly List<float> _spawnDelays;
        private readonly IEnumerable<IFormationSpawner> _spawners;

        /// <summary>
        /// Fills one copy of timeBetweenSpawns per child, so every gap is equal.
        /// </summary>
        public FormationSpawnComposite(float timeBetweenSpawns, params IFormationSpawner[] spawners)
        {
            _spawners = spawners;
            _spawnDelays = new List<float>();
            foreach (var spawner in _spawners)
            {
                _spawnDelays.Add(timeBetweenSpawns);
            }
        }

        public FormationSpawnComposite(float timeBetweenSpawns, IEnumerable<IFormationSpawner> spawners)
        {
            _spawners = spawners;
            _spawnDelays = new List<float>();
            foreach (var spawner in _spawners)
            {
                _spawnDelays.Add(timeBetweenSpawns);
            }
        }

        /// <summary>
        /// The delay list is used as given. For example, delays [1, 2] with three children wait 1,
        /// then 2, then 2 again.
        /// </summary>
        public FormationSpawnComposite(List<float> spawnDelays, IEnumerable<IFormationSpawner> spawners)
        {
            _spawnDelays = spawnDelays;
            _spawners = spawners;
        }

        public ICollection<Spacecraft> GetSpacecrafts()
        {
            return _spawners.SelectMany(s => s.GetSpacecrafts()).ToList();
        }

        public int NrOfShips { get { return _spawners.Sum(s => s.NrOfShips); } }

        public void Spawn()
        {
            Coroutiner.StartCoroutine(StartSpawn());
        }

        private IEnumerator StartSpawn()
        {
            var i = 0;
            foreach (var spawner in _spawners)
            {
                spawner.Spawn();
                if (i < _spawnDelays.Count)
                {
                    yield return new WaitForSeconds(_spawnDelays[i]);
                    i++;
                }
                else
                {
                    // Past the end of the list the last delay is reused; an empty list gives
                    // LastOrDefault's 0.
                    yield return new WaitForSeconds(_spawnDelays.LastOrDefault());
                    i++;
                }
            }
        }
    }
}
