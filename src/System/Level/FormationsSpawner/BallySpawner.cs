/*
 * Treats the Bally boss as a formation of one: it reports that single spacecraft and hands it to
 * the spawn controller when spawned.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models.Bosses;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class BallySpawner : FormationSpawnerBase
    {
        private readonly Bally _bally;

        public BallySpawner(Bally bally)
        {
            _bally = bally;
        }
        public override ICollection<Spacecraft> GetSpacecrafts()
        {
            return new[] {_bally};
        }

        public override void Spawn()
        {
            SpawnController.SpawnBally(_bally);
        }

        public override int NrOfShips => 1;
    }
}
