/*
 * Starts the Babushka boss fight by logging a mock boss spacecraft as spawned and spawning only
 * the starting Babushkas. The spacecraft it reports are every Babushka plus the mock.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class BabushkaSpawner : FormationSpawnerBase
    {
        private readonly List<Babushka> _startingBabushkas;
        private readonly List<Babushka> _allBabushkas;
        private readonly Spacecraft _bossMockSpacecraft;

        public BabushkaSpawner(List<Babushka> startingBabushkas, Spacecraft bossMockSpacecraft, List<Babushka> allBabushkas)
        {
            _startingBabushkas = startingBabushkas;
            _allBabushkas = allBabushkas;
            _bossMockSpacecraft = bossMockSpacecraft;
        }

        /// <summary>
        /// The ship count is reported as one, however many Babushkas there are.
        /// </summary>
        public override int NrOfShips => 1;

        public override ICollection<Spacecraft> GetSpacecrafts()
        {
            // The list is built from all the Babushkas, not only the starting ones, and the mock
            // is appended last.
            var objs = _allBabushkas.Cast<Spacecraft>().ToList();
            objs.Add(_bossMockSpacecraft);
            return objs.ToArray();
        }
        public override void Spawn()
        {
            Log.Instance.SpacecraftSpawn(_bossMockSpacecraft);

            foreach (var babushka in _startingBabushkas)
                SpawnController.SpawnBabuhska(babushka);
        }
    }
}
