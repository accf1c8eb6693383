/*
 * Places NumberOfShips copies of one enemy on a diagonal staircase around the middle-right spawn
 * point and spawns them at once on linear horizontal paths from GetPathing. Each ship sits one
 * unit higher than the previous one and one unit sideways in the direction set by Inverted. The
 * starting x depends on the direction, and heights are centred with integer division. Two preset
 * variants use five simple ships with the level-two firing configuration.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class StaircaseFormationConfiguration : FormationConfiguration
    {
        /// <summary>
        /// Inverted selects the step direction and the start x: 0 when inverted, an Xoffset-based
        /// value otherwise.
        /// </summary>
        public int NumberOfShips { get; set; }
        public bool Inverted { get; set; }
    }

    public class StaircaseFormationBase : LinearHorizontalTransientPathAwareFormation<StaircaseFormationConfiguration>
    {
        /// <summary>
        /// The value is -1 for the normal staircase, so ships step left, and +1 when inverted, so
        /// they step right.
        /// </summary>
        private readonly int _directionFactor;
        /// <summary>
        /// Scales the Xoffset spacing used for the starting x of the normal staircase.
        /// </summary>
        private const float ProximityOffset = 1.05f;
        protected StaircaseFormationBase(int minLevel, StaircaseFormationConfiguration configuration) : base(minLevel)
        {
            Configuration = configuration;
            if (configuration.Inverted)
            {
                _directionFactor = 1;
            }
            else
            {
                _directionFactor = -1;
            }
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            var spacecrafts = new List<Spacecraft>();

            // Simple Classic ships come from GetSpacecrafts with the difficulty multiplier and a
            // count of 1. Every other model comes from GetEnemies.
            if (Configuration.EnemyModel == EnemyModel.Simple && Configuration.EnemySubModel == EnemySubModel.Classic)
            {
                spacecrafts = GetSpacecrafts(options, GetDifficultyMultiplier(options), Configuration.EnemyModel,Configuration.EnemySubModel, 1);
            }
            else
            {
                spacecrafts = GetEnemies(options, Configuration.EnemyModel, Configuration.EnemySubModel);
            }

            // Either way only the first ship is used; it is replaced by NumberOfShips copies, and
            // First throws on an empty list.
            spacecrafts = CreateNewSpacecraftsOf(spacecrafts.First(), Configuration.NumberOfShips);

            var screenMiddle = ScreenHelpers.MiddleRightSpawnPoint;

            // With 5 ships the normal start is 2*Xoffset*1.05 plus screenMiddle.x, because 5/2 is
            // 2 in integer division. Inverted always starts at 0.
            var startPositionX = _directionFactor != -1 ? 0f : ((spacecrafts.Count / 2) * Xoffset * ProximityOffset) + screenMiddle.x;

            // Integer division centres odd counts: 5 ships give heights -2 to 2. With 4 ships the
            // heights run -2 to 1.
            var startHeight = -(spacecrafts.Count / 2);
            for (int i = 0; i < spacecrafts.Count; i++)
            {
                // The inverted variant with five ships places them at screenMiddle plus (0,-2),
                // (1,-1), (2,0), (3,1) and (4,2). The normal variant steps x down by 1 per ship
                // from startPositionX instead.
                var horizontalOffset = new Vector2(startPositionX + (i * _directionFactor), startHeight * 1);
                spacecrafts[i].EnemyConfiguration.Path = GetPathing(screenMiddle + horizontalOffset);
                startHeight++;
            }

            return new SpawnAllAtOnceFormationSpawner(spacecrafts, 0f);
        }

    }

    public class StaircaseFormationEasy : StaircaseFormationBase
    {
        /// <summary>
        /// A normal staircase of five Simple ships, stepping left as they rise.
        /// </summary>
        public StaircaseFormationEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration
            {NumberOfShips = 5, EnemyModel = EnemyModel.Simple, EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig})
        {
        }
    }

    public class StaircaseInvertedFormationEasy : StaircaseFormationBase
    {
        /// <summary>
        /// The same five Simple ships, stepping right as they rise, starting from x 0.
        /// </summary>
        public StaircaseInvertedFormationEasy() : base(FormationHelpers.NoLevel, new StaircaseFormationConfiguration {NumberOfShips = 5, Inverted = true, EnemyModel = EnemyModel.Simple, EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig})
        {
        }
    }
}
