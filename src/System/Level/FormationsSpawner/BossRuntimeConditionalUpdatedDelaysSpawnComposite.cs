/*
 * Adds a boss spacecraft to the conditional spawn loop whose delay can be updated. The boss is
 * only logged as spawned when spawning starts; it is not created or placed here. All other
 * behaviour, including the mock spacecraft, comes from the base classes.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.System.Level.FormationsSpawner
{
    public class BossRuntimeConditionalUpdatedDelaysSpawnComposite : RuntimeConditionalUpdatedDelaysSpawnComposite
    {
        private readonly Spacecraft _bossSpacecraft;

        public BossRuntimeConditionalUpdatedDelaysSpawnComposite(List<float> spawnDelays,
                                                          Func<bool> condition,
                                                          IEnumerable<FormationFactoryHelpersBase> spawners,
                                                          LevelGenerationOptions levelGenerationOptions,
                                                          FormationAutoConfigOptions config,
                                                          FormationFactoryHelpersBase formationFactory,
                                                          InjectionProxy<WaveController> waveControllerProxy,
                                                          Spacecraft mockSpacecraft = null,
                                                          Spacecraft bossSpacecraft = null) :
            base(spawnDelays, condition, spawners, levelGenerationOptions, config, formationFactory, waveControllerProxy,
                 mockSpacecraft)
        {
            // The boss may be null, which only turns off the spawn log entry.
            _bossSpacecraft = bossSpacecraft;
        }

        protected override void OnSpawnStart()
       {
                // This runs synchronously from Spawn before the wave coroutine starts, so the boss
                // is logged ahead of the first wave. A null boss writes nothing to the log.
                base.OnSpawnStart();
                if(_bossSpacecraft!=null)
                    Log.Instance.SpacecraftSpawn(_bossSpacecraft);
       }
    }
}
