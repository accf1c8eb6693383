/*
 * Builds a level-2 composite from two injected Light swarms, one horizontal and one vertical. Each
 * is asked for its spawner with the same options and config, and both spawners go into one
 * FormationSpawnComposite with 0 as its first argument. Injection must complete before
 * CreateFormation runs.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class AllSidesMinionSwarmFormation : FormationFactoryBase<FormationConfiguration>
    {
        public AllSidesMinionSwarmFormation() : base(2)
        {
            Configuration = new FormationConfiguration();
            // CreateFormation never passes this Configuration to the children, so this firing
            // setup does not reach their minions in the shown code.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }

        /// <summary>
        /// The property names drop the Light suffix of their types. The objects injected here are
        /// HorizontalMinionSwarmFormationLight and VerticalMinionSwarmFormationLight, not
        /// HorizontalMinionSwarmFormation from this folder.
        /// </summary>
        [Inject] public HorizontalMinionSwarmFormationLight HorizontalMinionSwarmFormation { get; set; }

        [Inject] public VerticalMinionSwarmFormationLight VerticalMinionSwarmFormation { get; set; }

       

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Both spawners receive identical arguments, so the two halves differ only through
            // their own configurations.
            var formationssSpawners = new[]
                                      {
                                          HorizontalMinionSwarmFormation.CreateFormation(options, config)
                                          , VerticalMinionSwarmFormation.CreateFormation(options, config)
                                      };

            return new FormationSpawnComposite(0, formationssSpawners);
        }
    }
}
