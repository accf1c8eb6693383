/*
 * Spawns the SpaceWinner boss at the starting point of its path. The spacecraft it reports are the
 * boss together with all its worms, but its ship count is one.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Models.Bosses;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class SpaceWinnerSpawner : FormationSpawnerBase
    {
        private readonly SpaceWinner _winner;

        public SpaceWinnerSpawner(SpaceWinner winner)
        {
            _winner = winner;
        }
        public override int NrOfShips => 1;
        public override ICollection<Models.Spacecraft.Spacecraft> GetSpacecrafts()
        {
            // The worm groups are flattened and joined after the boss with Union, which drops any
            // item equal to one already listed.
            return new[] {_winner}.Union<Models.Spacecraft.Spacecraft>(_winner.Worms.SelectMany(w => w).Cast<Models.Spacecraft.Spacecraft>()).ToList();
        }

        public override void Spawn()
        {
            // The boss must already have a path, because its starting point is read here.
            SpawnController.SpawnSpaceWinner(_winner, _winner.EnemyConfiguration.Path.StartingPoint);
        }
    }
}
