/*
 * Builds a two-step unlock wave: the subclass's carrier formation first, then all classic ships at
 * once, TimeBetweenWaves apart. CreateFormation sizes the ship count from the level and fetches
 * the ships with the difficulty multiplier. It then gives each ship-type group the right-side path
 * and wraps both spawners in a composite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// A wave of a ship unlock level: a kamikaze carrier (from the subclass), then a classic wave
    /// of the ship to unlock, which WaveGenerator sets as this formation's OverrideEnemyName.
    /// </summary>
    public abstract class KamikazesCarriersClassicUnlockFormationBase : FormationFactoryBase<FormationConfiguration>, IUnlockSpacecraftFormationFactory
    {
        private const int ShipsPerLevel = 2;
        private const int MaxShips = 10;
        private const float SpawnTime = 0.3f;
        private const float TimeBetweenWaves = 2f;

        protected KamikazesCarriersClassicUnlockFormationBase(int minLevel) : base(minLevel)
        {
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelThreeFiringConfig
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The count is two ships per level, with the level floored at 1 and the total capped
            // at ten. Level 0 or 1 gives 2, level 3 gives 6, and level 7 gives 14, which is capped
            // to 10.
            var count = Math.Min(MaxShips, Math.Max(1, options.Level) * ShipsPerLevel);
            var ships = GetSpacecrafts(options, GetDifficultyMultiplier(options), EnemyModel.Simple, EnemySubModel.None, count);
            var path = PathFactory.GetPath(SpawningAreas.RightSide);
            // Ships are grouped by Type, so each type group gets the shared right-side path in its
            // own call.
            foreach (var group in ships.GroupBy(s => s.Type))
            {
                PathHelpers.AddPathToSpacecrafts(path, group);
            }

            return new FormationSpawnComposite(TimeBetweenWaves, new List<IFormationSpawner>
            {
                GetCarrierFormation(options, config),
                new SpawnAllAtOnceFormationSpawner(ships, SpawnTime)
            });
        }

        public abstract IFormationSpawner GetCarrierFormation(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
