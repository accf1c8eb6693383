/*
 * Fills the mother slot of the squid spawner base with one formation from the injected strafing
 * lightning bomber factory, while the base builds and tunes the squid rows.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L7;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// The squid rows come while a single strafing lightning bomber lives.
    /// </summary>
    public abstract class BomberWithSquidsKeepComingFormationBase : SquidsAsSpawnersWithMotherFormationBase
    {
        protected BomberWithSquidsKeepComingFormationBase(int minLevel, SquidsInMotherFormationConfig configuration)
            : base(minLevel, configuration)
        {
        }

        [Inject]
        public LightningBomberStrafingBomberFormationSingle BomberFormation { get; set; }

        protected override List<IFormationSpawner> GetMothers(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The base CreateFormation calls this before it sets up the squid spawners, and the
            // list always holds exactly one spawner.
            return new List<IFormationSpawner>
            {
                BomberFormation.CreateFormation(options, config)
            };
        }
    }
}
