/*
 * Spawns one Homunculus boss through the spawn controller and reports it as a single-ship
 * formation.
 */
using Assets.Scripts.System.Models.Bosses;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class HomunculusSpawner : CustomSpawner<Homunculus>
    {
        public HomunculusSpawner(Homunculus spacecraft)
            : base(spacecraft)
        {
        }
        public override int NrOfShips => 1;

        public override void Spawn()
        {
            SpawnController.SpawnHomunculus(Spacecraft);
        }
    }
}
