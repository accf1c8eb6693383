/*
 * Runs the boss conditional spawn loop for the hive boss and puts the shared HiveBossData onto
 * every spacecraft of every wave it creates. Boss logging, the mock spacecraft and delay updates
 * come from the base classes.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Models.Bosses.TurretBoss;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationFactories.LevelGenerationUpdates;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class HiveRuntimeConditionalUpdatedDelaysSpawnComposite : BossRuntimeConditionalUpdatedDelaysSpawnComposite
    {
        /// <summary>
        /// The same object is assigned to each spawned ship, and a null value is assigned as it is.
        /// </summary>
        private HiveBossData _data;

        public HiveRuntimeConditionalUpdatedDelaysSpawnComposite(List<float> spawnDelays,
                                                          Func<bool> condition,
                                                          IEnumerable<FormationFactoryHelpersBase> spawners,
                                                          LevelGenerationOptions levelGenerationOptions,
                                                          FormationAutoConfigOptions config,
                                                          FormationFactoryHelpersBase formationFactory,
                                                          InjectionProxy<WaveController> waveControllerProxy,
                                                          Spacecraft mockSpacecraft = null,
                                                          Spacecraft bossSpacecraft = null,
                                                          HiveBossData data = null) :
            base(spawnDelays, condition, spawners, levelGenerationOptions, config, formationFactory, waveControllerProxy,
                 mockSpacecraft, bossSpacecraft)
        {
            _data = data;
        }

        /// <summary>
        /// This is called for each ship of a new wave before balancing, so the data is already set
        /// when the base hook and Balance run.
        /// </summary>
        protected override void ProcessShip(Spacecraft s)
        {
            s.HiveBossData = _data;
            base.ProcessShip(s);
        }
    }
}
