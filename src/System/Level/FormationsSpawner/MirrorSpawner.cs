/*
 * Wraps the Mirror boss as a one-ship formation. Its spacecraft list holds only the mirror, and
 * spawning passes the mirror to the spawn controller.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class MirrorSpawner : FormationSpawnerBase
    {
        private readonly Mirror _mirror;

        public MirrorSpawner(Mirror mirror)
        {
            _mirror = mirror;
        }

        public override int NrOfShips => 1;

        public override ICollection<Spacecraft> GetSpacecrafts()
        {
            return new[] {_mirror};
        }

        public override void Spawn()
        {
            SpawnController.SpawnMirror(_mirror);
        }
    }
}
