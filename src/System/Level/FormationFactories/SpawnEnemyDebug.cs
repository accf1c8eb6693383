/*
 * Spawns a LightAttracter and a BulletMinion together, each with health 1 on a
 * horizontal-to-static path from the right side, with the weapons flag cleared. Two iterator
 * helpers build ships the same way, one by type name and one for each ship not marked NotPlayable.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    class SpawnEnemyDebug : FormationFactoryBase<FormationConfiguration>
    {
        public SpawnEnemyDebug() : base(FormationHelpers.NoLevel) { }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Clearing the flag on the shared config means automatic weapon setup is not requested
            // for this spawn.
            config.SetWeapons = false;
			var attrac = SpacecraftController.GetNewSpacecraft("LightAttracter");
			var mine = SpacecraftController.GetNewSpacecraft("BulletMinion");
			attrac.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(SpawningAreas.RightSide);
			mine.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(SpawningAreas.RightSide);
			// Health 1 lets one hit destroy each ship.
			SpacecraftHelpers.SetHealth(attrac, 1f);
			SpacecraftHelpers.SetHealth(mine, 1f);

			// The interval is 0, so both ships appear together.
			return new SpawnAllAtOnceFormationSpawner(0f, new List<Spacecraft>{attrac, mine}.ToArray());
        }

        /// <summary>
        /// This iterator is lazy; nothing is created until it is enumerated. The loop bound of 1
        /// yields exactly one spacecraft of the named type.
        /// </summary>
        IEnumerable<Spacecraft> LotOfThem(string type)
        {
            for (int i = 0; i < 1; i++)
            {
                var spacecraft = SpacecraftController.GetNewSpacecraft(type);
				spacecraft.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(SpawningAreas.RightSide);
                yield return spacecraft;
            }
        }


        /// <summary>
        /// Each ship listed by the controller and not marked NotPlayable is rebuilt by name as a
        /// fresh spacecraft with health 1, lazily as the sequence is enumerated.
        /// </summary>
        private IEnumerable<Spacecraft> SpawnAllPlayable()
        {
            foreach (var ship in SpacecraftController.GetAllSpacecrafts().Where(s=>!s.NotPlayable))
            {
                var spacecraft = SpacecraftController.GetNewSpacecraft(ship.Name);
                spacecraft.SetHealth(1f);
				spacecraft.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(SpawningAreas.RightSide);
				yield return spacecraft;
            }
        }
    }
}
