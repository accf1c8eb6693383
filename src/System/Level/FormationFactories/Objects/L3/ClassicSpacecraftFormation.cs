/*
 * Spawns a block of simple enemies that all enter from the right side at once. The ship count
 * comes from the level, and ships are grouped by type so each type shares one path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class ClassicSpacecraftFormation : FormationFactoryBase<FormationConfiguration>
    {
        public ClassicSpacecraftFormation():base(3)
        {
            Configuration = new FormationConfiguration() {EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig};
        }

        /// <summary>
        /// The flow is: work out the difficulty multiplier, get the ships, attach paths, then wrap
        /// them in a spawner that releases all of them with SpawnTime 0.3.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var difLevel = GetDifficultyMultiplier(options);
            var spacecrafts = GetSpacecrafts(options, difLevel, EnemyModel.Simple, EnemySubModel.None, GetNumberOfShips(options, options.Level));
            var spacecraftsPathings = CreatePathings(spacecrafts, options, difLevel);
            return new SpawnAllAtOnceFormationSpawner(spacecraftsPathings, SpawnTime);
        }

        private const int MinShipsPerFormation = 4;
        private const float SpawnTime = 0.3f;

        /// <summary>
        /// GroupBy keeps the order in which each type first appears. PathFactory.GetPath is called
        /// once per group, so each type gets its own right-side path, shared by all ships of that
        /// type.
        /// </summary>
        private ICollection<Spacecraft> CreatePathings(ICollection<Spacecraft> spacecrafts, LevelGenerationOptions options, float difLevel)
        {
            var spacecraftsReturned = new List<Spacecraft>();

            foreach (var spacecraftByType in spacecrafts.GroupBy(s => s.Type))
            {
                var pathing = PathFactory.GetPath(Pathing.SpawningAreas.RightSide);
                
                PathHelpers.AddPathToSpacecrafts(pathing, spacecraftByType);
                spacecraftsReturned.AddRange(spacecraftByType);
            }

            return spacecraftsReturned;
        }

        /// <summary>
        /// The count is the level passed in times 4, capped at 20. For example, level 3 gives 12
        /// ships, while levels 5 and 6 give 20, from 20 and 24 capped to 20.
        /// </summary>
        private int GetNumberOfShips(LevelGenerationOptions options, int difLevel)
        {
            return Math.Min(20, difLevel * MinShipsPerFormation);
        }
    }
}
