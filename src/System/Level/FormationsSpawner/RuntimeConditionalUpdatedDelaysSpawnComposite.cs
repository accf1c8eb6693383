/*
 * Lets the delay of the conditional spawn loop be changed while the loop runs.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class RuntimeConditionalUpdatedDelaysSpawnComposite : RuntimeConditionalSpawnComposite
    {
        public RuntimeConditionalUpdatedDelaysSpawnComposite(List<float> spawnDelays, Func<bool> condition, IEnumerable<FormationFactoryHelpersBase> spawners, LevelGenerationOptions levelGenerationOptions, FormationAutoConfigOptions config, FormationFactoryHelpersBase formationFactory, InjectionProxy<WaveController> waveControllerProxy, Spacecraft mockSpacecraft = null) : base(spawnDelays, condition, spawners, levelGenerationOptions, config, formationFactory, waveControllerProxy, mockSpacecraft)
        {
        }

        public void UpdateDelay(float newDelay)
        {
            // Replaces the whole queue with just newDelay, so every later pass waits that long. A
            // wait already under way keeps its old delay, because that value was taken before the
            // yield.
            SpawnDelays = new Queue<float>(new List<float>{ newDelay });
        }
    }
}
