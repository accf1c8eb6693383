/*
 * Changes the conditional runtime factory to build a RuntimeConditionalUpdatedDelaysSpawnComposite
 * and to pass it a spacecraft from an overridable hook.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class RuntimeConditionalHiveBossFormationFactoryBase : RuntimeConditionalFormationFactoryBase
    {
        protected RuntimeConditionalHiveBossFormationFactoryBase(int minLevel) : base(minLevel)
        {
        }

        protected override IFormationSpawner CreateRuntimeFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // GetMockSpacecraft is called once for each spawner created.
            return new RuntimeConditionalUpdatedDelaysSpawnComposite(_spawnDelays, KeepSpawningCondition, Formations, options, config, this, WaveControllerProxy, GetMockSpacecraft());
        }

        /// <summary>
        /// Subclasses override this to supply a spacecraft. The default null matches what the plain
        /// conditional base passes.
        /// </summary>
        protected virtual Spacecraft GetMockSpacecraft()
        {
            return null;
        }
    }
}
