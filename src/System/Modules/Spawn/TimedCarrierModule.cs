/*
 * A carrier that spawns its models repeatedly on a timer, starting from Initialize, and replaces
 * them with fresh spacecraft instances after each spawn.
 */
using System.Collections;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Spawn
{
    public class TimedCarrierModule : CarrierModuleBase
    {
        [Inject]
        public SpacecraftController SpacecraftController { get; set; }

        public override void Initialize(Spacecraft spacecraft)
        {
            base.Initialize(spacecraft);
            StartCoroutine(SpawningRoutine());
        }

        IEnumerator SpawningRoutine()
        {
            // SpawningInterval must have a value. The first spawn waits only this base interval.
            var interval = Configuration.SpawningInterval.Value;
            yield return new WaitForSeconds(interval);
            if (Configuration.SpawnIntervalBetweenSpacecrafts != null)
            {
                // Later intervals include time for the spawn sequence itself. For example, a base
                // of 5, 0.5 between spacecraft, a Count of 4 and an animation of 1 give 5 + 2 + 2
                // = 9 s.
                interval += Configuration.SpawnIntervalBetweenSpacecrafts.Value*Configuration.Count;
            }
            if (Configuration.AnimationDuration != null)
            {
                interval += Configuration.AnimationDuration.Value * 2;
            }
            while (true)
            {
                this.Spawn();
                // The spawn coroutine reads ModelList while it runs, so spawns after its first
                // wait use the renewed entries.
                RenewModelList();
                yield return new WaitForSeconds(interval);
            }
        }

        /// <summary>
        /// Each entry is replaced by a new spacecraft looked up by the old entry's Name, keeping
        /// the list length and order.
        /// </summary>
        private void RenewModelList()
        {
            for (int i = 0; i < this.ModelList.Count; i++)
            {
                this.ModelList[i] = SpacecraftController.GetNewSpacecraft(this.ModelList[i].Name);
            }
        }
    }
}
