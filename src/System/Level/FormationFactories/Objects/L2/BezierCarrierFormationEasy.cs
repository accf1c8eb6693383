/*
 * Builds a level-2 formation made of one carrier enemy. CreateFormation fetches a StaticCarrier
 * from GetEnemies and then edits it in place: it gives the carrier a Bezier path from the wide
 * right side, sets its carrier spawning values and triples its health. The carrier is then
 * returned in a SpawnAllAtOnceFormationSpawner.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class BezierCarrierFormationEasy : FormationFactoryBase<FormationConfiguration>
    {
        public BezierCarrierFormationEasy()
            : base(2)
        {
            Configuration = new FormationConfiguration();
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var spacecrafts = new List<Spacecraft>();
            // Asks for one carrier and takes the first. LINQ First throws
            // InvalidOperationException if GetEnemies returns an empty sequence.
            var spacecraftToClone = GetEnemies(options, EnemyModel.Carrier, EnemySubModel.StaticCarrier, 1).First();
            // This is set on every call rather than in the constructor, and it goes into the
            // factory's shared Configuration.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;

            // The carrier settings are Count 3, SpawnIntervalBetweenSpacecrafts 0.25 and
            // SpawningInterval 3. They are written onto the fetched enemy's own
            // EnemyConfiguration.
            spacecraftToClone.EnemyConfiguration.Path = new BezierPath(SpawningAreas.WideRightSide);
            spacecraftToClone.EnemyConfiguration.Carrier.Count = 3;
            spacecraftToClone.EnemyConfiguration.Carrier.SpawnIntervalBetweenSpacecrafts = 0.25f;
            spacecraftToClone.EnemyConfiguration.Carrier.SpawningInterval = 3f;
            // A null MaxHealth stays null, and a value of 50 becomes 150. The next line triples
            // Health as well, so 50 becomes 150 there too.
            spacecraftToClone.MaxHealth =spacecraftToClone.MaxHealth.HasValue? spacecraftToClone.MaxHealth * 3 : null;
            spacecraftToClone.Health = spacecraftToClone.Health * 3;
            spacecrafts.Add(spacecraftToClone);

            // The list always holds exactly this one spacecraft. It is spawned with 0 as the
            // spawner's second argument.
            return new SpawnAllAtOnceFormationSpawner(spacecrafts, 0);
        }

    }
}
