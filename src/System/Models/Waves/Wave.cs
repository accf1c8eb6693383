/*
 * Wraps a formation spawner as a wave. Spawn forwards to the spawner, enumeration reads the
 * spawner's spacecraft, and the boss queries filter those by Boss type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level;

namespace Assets.Scripts.System.Models.Waves
{
    /// <summary>
    /// One wave of a level: the ships its spawner brings, enumerated in the spawner's order.
    /// </summary>
    public class Wave : IEnumerable<Spacecraft.Spacecraft>
    {
        public Wave(IFormationSpawner spawner)
        {
            Spawner = spawner;
        }

        public IFormationSpawner Spawner { get; private set; }

        public void Spawn()
        {
            Spawner.Spawn();
        }

        public bool HasBoss()
        {
            return GetBosses().Any();
        }

        public ICollection<Spacecraft.Spacecraft> GetBosses()
        {
            // The spawner is enumerated anew on each call, so HasBoss and GetBosses read its
            // spacecraft at call time and build a fresh list every time.
            return this.Where(s => s.Type == SpacecraftType.Boss).ToList();
        }

        public IEnumerator<Spacecraft.Spacecraft> GetEnumerator()
        {
            return Spawner.GetSpacecrafts().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
