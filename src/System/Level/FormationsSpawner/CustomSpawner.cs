/*
 * Base for spawners built around one spacecraft of type T. That spacecraft is reported as the
 * formation's only one, and subclasses decide how it spawns.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public abstract class CustomSpawner<T> : FormationSpawnerBase where T : Spacecraft
    {
        protected readonly T Spacecraft;

        protected CustomSpawner(T spacecraft)
        {
            Spacecraft = spacecraft;
        }

        public override ICollection<Spacecraft> GetSpacecrafts()
        {
            return new[] {Spacecraft};
        }
    }
}
