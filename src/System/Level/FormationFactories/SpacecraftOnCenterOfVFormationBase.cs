/*
 * Builds a V of identical ships around the middle-right spawn point, adds whatever extra ships a
 * subclass supplies, and spawns them all at once. The first enemy GetEnemies returns is copied
 * NumberOfShips times, and FormationHelpers.ApplyVFormation positions the copies using Xoffset and
 * the configured path factory. A non-zero Speed then overrides the speed of every ship in the set.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class SpacecraftOnCenterVFormationConfiguration : FormationConfiguration
    {
        /// <summary>
        /// NumberOfShips is the count of copies in the V. Speed left at 0 keeps each ship's own
        /// speed.
        /// </summary>
        public int NumberOfShips { get; set; }
        public float Speed { get; set; }
    }

    public abstract class SpacecraftOnCenterOfVFormationBase : LinearHorizontalTransientPathAwareFormation<SpacecraftOnCenterVFormationConfiguration>
    {
        protected SpacecraftOnCenterOfVFormationBase(int minLevel, SpacecraftOnCenterVFormationConfiguration configuration) : base(minLevel)
        {
            Configuration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // GetEnemies may return several enemies, but only the first serves as the template
            // here and for GetRestOfFormation.
            var spacecrafts = GetEnemies(options, Configuration.EnemyModel, Configuration.EnemySubModel).ToList();
            var formationSpacecraft = spacecrafts.First();
            var createdSpacecrafts = CreateNewSpacecraftsOf(formationSpacecraft, Configuration.NumberOfShips);

            var screenMiddle = ScreenHelpers.MiddleRightSpawnPoint;
            // Only the first NumberOfShips copies are placed in the V.
            FormationHelpers.ApplyVFormation(screenMiddle, createdSpacecrafts.Take(Configuration.NumberOfShips).ToList(), Xoffset, 1f, ConfiguredPathFactory);

            // Union skips entries equal to ones already present, so the same instance is not added
            // twice.
            createdSpacecrafts = createdSpacecrafts.Union(GetRestOfFormation(spacecrafts.First(), options)).ToList();

            if (Configuration.Speed != 0)
            {
                foreach (var craft in createdSpacecrafts)
                {
                    craft.Speed = Configuration.Speed;
                    // Debris also gets PerpendicularTo set to up, but only when the speed override
                    // runs.
                    if(craft.EnemyConfiguration.Model == EnemyModel.Debris)  craft.EnemyConfiguration.PerpendicularTo = Vector2.up;
                }
            }

            // The second argument is 0, so all ships are released together.
            return new SpawnAllAtOnceFormationSpawner(createdSpacecrafts, 0f);
        }

        protected abstract IEnumerable<Spacecraft> GetRestOfFormation(Spacecraft formationSpacecraft,
            LevelGenerationOptions options);

    }
}
