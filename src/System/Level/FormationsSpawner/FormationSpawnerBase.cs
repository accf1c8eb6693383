/*
 * Common base for formation spawners. Listing the spacecraft, the ship count and spawning are left
 * to subclasses.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public abstract class FormationSpawnerBase : IFormationSpawner
    {
        /// <summary>
        /// Both controllers are looked up in the current container on every access rather than
        /// stored.
        /// </summary>
        protected SpawnController SpawnController => InjectionProxyContainer.CurrentContainer.GetInstance<SpawnController>();
        protected GameObjectController GameObjectController => InjectionProxyContainer.CurrentContainer.GetInstance<GameObjectController>();
        public abstract ICollection<Spacecraft> GetSpacecrafts();
        public abstract int NrOfShips { get; }
        public abstract void Spawn();   
    }
}
