/*
 * Builds runtime spawners that keep producing formations from the Formations list while a
 * condition supplied by a subclass holds. The current delay list, the condition, the options, this
 * factory and the wave controller proxy all go into one RuntimeConditionalSpawnComposite.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class RuntimeConditionalFormationFactoryBase : RuntimeFormationFactoryBase
    {
        /// <summary>
        /// The method is passed to the composite as a delegate rather than called here, so the
        /// composite holds the check itself.
        /// </summary>
        protected abstract bool KeepSpawningCondition();

        protected RuntimeConditionalFormationFactoryBase(int minLevel) : base(minLevel)
        {
        }

        /// <summary>
        /// This must be assigned before CreateRuntimeFormation runs, because the list is handed to
        /// the composite as is.
        /// </summary>
        public List<FormationFactoryHelpersBase> Formations { get; set; }

        protected override IFormationSpawner CreateRuntimeFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The last argument is null here; the hive boss subclass passes a spacecraft in that
            // position instead.
            return new RuntimeConditionalSpawnComposite(_spawnDelays, KeepSpawningCondition, Formations, options, config, this, WaveControllerProxy, null);
        }
    }
}
