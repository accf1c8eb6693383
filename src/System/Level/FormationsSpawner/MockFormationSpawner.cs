/*
 * Holds one spacecraft and reports it as a one-ship formation without placing anything. Spawn is
 * empty, so the ship is only returned and counted, never spawned.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class MockFormationSpawner : IFormationSpawner
    {
        private readonly List<Spacecraft> _mockSpacecrafts;

        public MockFormationSpawner(Spacecraft spacecraft)
        {
            _mockSpacecrafts = new List<Spacecraft>
            {
                spacecraft
            };
        }

        /// <summary>
        /// Chains to the single-ship constructor with a ship named "Mock" whose Health is
        /// int.MaxValue.
        /// </summary>
        public MockFormationSpawner() : this(
            new Spacecraft
            {
                Name = "Mock",
                Health = int.MaxValue,
            })
        { }

        public ICollection<Spacecraft> GetSpacecrafts()
        {
            // Returns the internal list itself, so a caller that changes the collection changes
            // this spawner's contents.
            return _mockSpacecrafts;
        }

        public int NrOfShips { get { return _mockSpacecrafts.Count; } }

        public void Spawn()
        {
        }
    }
}
