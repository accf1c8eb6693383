/*
 * Sequences a horizontal debris swarm from the right with three kamikaze waves in a composite
 * spawner. Each call rebuilds all four child spawners from the two injected factories.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class DebrisAndKamikazesFromRightFormation : FormationFactoryBase<FormationConfiguration>
    {
        [Inject]
        public HorizontalDebrisSwarmFromRightFormation HorizontalDebrisSwarmFromRightFormation { get; set; }
        [Inject]
        public MicroOnlyKamikazesFormationQuiteFew MicroOnlyKamikazesFormationQuiteFew { get; set; }

        public DebrisAndKamikazesFromRightFormation() : base(3)
        {
        }

        /// <summary>
        /// The kamikaze factory is called three times, which gives three separate spawner objects
        /// instead of one reused spawner.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var spawners = new List<IFormationSpawner>
                            {
                                HorizontalDebrisSwarmFromRightFormation.CreateFormation(options, config),
                                this.MicroOnlyKamikazesFormationQuiteFew.CreateFormation(options, config),
                                this.MicroOnlyKamikazesFormationQuiteFew.CreateFormation(options, config),
                                this.MicroOnlyKamikazesFormationQuiteFew.CreateFormation(options, config)
                            };

            // There are three delays for four spawners: 2, 10 and 5, one fewer than the spawners,
            // matching their count minus one.
            var delays = new List<float>{2,10,5};
            return new FormationSpawnComposite(delays, spawners);
        }
    }
}
