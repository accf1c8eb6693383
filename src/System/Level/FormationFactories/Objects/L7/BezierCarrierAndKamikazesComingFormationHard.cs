/*
 * Spawns a single static carrier on a Bezier path over the wide right side, which releases batches
 * of six spacecraft. A small kamikaze group spawns alongside it as a separate spawner. Unlike most
 * formations here, it passes the caller's config straight to CreateRuntimeFormation.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.FormationFactories.Objects.L5;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L7
{
    /// <summary>
    /// No access modifier, so the class is internal to its assembly.
    /// </summary>
    class BezierCarrierAndKamikazesComingFormationHard : RuntimeMotherFormationFactoryBase
    {
        [Inject] public MicroOnlyKamikazesFormationFew MicroOnlyKamikazesFormationFew { get; set; }
        
        public BezierCarrierAndKamikazesComingFormationHard() : base(7)
        {
            // Sets Configuration, not FormationConfiguration, to the LevelFourPointFive firing
            // setup.
            Configuration = new FormationConfiguration()
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig,
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Requests one static carrier and takes the first. First throws
            // InvalidOperationException if GetEnemies returns nothing.
            var carrier = GetEnemies(options, EnemyModel.Carrier, EnemySubModel.StaticCarrier, 1).First();
            // The path, counts and intervals below overwrite the carrier's own configuration
            // before it is wrapped in a spawner.
            carrier.EnemyConfiguration.Path = new BezierPath(SpawningAreas.WideRightSide);
            // Each spawn cycle releases 6 spacecraft 0.2 seconds apart, about 1 second per batch,
            // with cycles 4 seconds apart.
            carrier.EnemyConfiguration.Carrier.Count = 6;
            carrier.EnemyConfiguration.Carrier.SpawnIntervalBetweenSpacecrafts = 0.2f;
            carrier.EnemyConfiguration.Carrier.SpawningInterval = 4f;
            
            // A count of 1 matches the single carrier taken above.
            Mothers = new List<IFormationSpawner>
            {
                new SpawnAllAtOnceFormationSpawner(1, carrier)
            };
            Spawners = new List<FormationFactoryHelpersBase>()
            {
                MicroOnlyKamikazesFormationFew
            };
            // Delays are set only after both Mothers and Spawners are assigned.
            SetDelays(7);
            
            return CreateRuntimeFormation(options, config);
        }
    }
}
