/*
 * Spawns a fixed array of spacecraft in order from one coroutine, waiting a per-ship interval
 * before each ship. A zero interval skips the wait, so such ships appear in the same frame as the
 * previous one. The single-interval constructors put 0 first, so the first ship appears
 * immediately and each later ship follows after spawnInterval. With the default of 0, all ships
 * spawn at once. If SpawnController.SpawnEnemy throws for a ship, that ship gets Health 0 and the
 * loop carries on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class SpawnAllAtOnceFormationSpawner : FormationSpawnerBase
    {
        private readonly Spacecraft[] _spacecrafts;
        /// <summary>
        /// The field initializer is replaced in the array constructor; only the single-interval
        /// constructor adds to this list.
        /// </summary>
        private readonly List<float> _spawnIntervals = new List<float>();

        /// <summary>
        /// SpawnShips indexes the intervals by ship index, so the array needs at least as many
        /// entries as there are ships.
        /// </summary>
        public SpawnAllAtOnceFormationSpawner(float[] spawnIntervals, params Spacecraft[] spacecrafts)
        {
            _spawnIntervals = spawnIntervals.ToList();
            _spacecrafts = spacecrafts;
        }

        /// <summary>
        /// For example, interval 2 with three ships builds [0, 2, 2]: ship 0 spawns at once, ship 1
        /// after 2 s, ship 2 after 2 s more.
        /// </summary>
        public SpawnAllAtOnceFormationSpawner(float spawnInterval = 0, params Spacecraft[] spacecrafts)
        {
             _spawnIntervals.Add(0);
            for (var i = 1; i < spacecrafts.Length; i++)
            {
                _spawnIntervals.Add(spawnInterval);
            }

            _spacecrafts = spacecrafts;
        }

        public SpawnAllAtOnceFormationSpawner(IEnumerable<Spacecraft> spacecrafts, float spawnInterval = 0)
            : this(spawnInterval, spacecrafts.ToArray())
        {
        }

        public SpawnAllAtOnceFormationSpawner(IEnumerable<Spacecraft> spacecrafts, IEnumerable<float> spawnIntervals)
            : this(spawnIntervals.ToArray(), spacecrafts.ToArray())
        {
        }

        public override ICollection<Spacecraft> GetSpacecrafts()
        {
            return _spacecrafts;
        }

        public override int NrOfShips { get { return _spacecrafts.Length; } }

        public override void Spawn()
        {
            Coroutiner.StartCoroutine(SpawnShips(), 0);
        }

        public IEnumerator SpawnShips()
        {
            for (var i = 0; i < _spacecrafts.Length; i++)
            {
                // Not yielding on zero keeps the loop in the current frame.
                if (_spawnIntervals[i] != 0)
                {
                    yield return new WaitForSeconds(_spawnIntervals[i]);
                }

                try
                {
                    SpawnController.SpawnEnemy(_spacecrafts[i]);
                }
                catch (Exception)
                {
                    // A failed spawn zeroes that ship's health instead of stopping the coroutine,
                    // so the remaining ships still spawn.
                    _spacecrafts[i].Health = 0;
                }

            }
        }

    }
}
