/*
 * Builds one V-shaped group of seven copies of a simple enemy. The group is laid out from the
 * middle-right spawn point and handed to a spawner that releases all the ships together.
 */
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class VSpacecraftTransientFormation : LinearHorizontalTransientPathAwareFormation<FormationConfiguration>
    {
        /// <summary>
        /// These two values are passed to the V layout helper as its two spacing arguments.
        /// </summary>
        private const float Xoffset = .5f;
        private const float Yoffset = 1f;
		
        private int nrOfShips = 7;

        public VSpacecraftTransientFormation() : base(FormationHelpers.NoLevel)
        {
            // Every ship in this formation uses the level-two firing configuration.
            Configuration = new FormationConfiguration()
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
            };
        }
        
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The difficulty multiplier taken from the options is passed on to the request for the
            // template ship.
            var dif = GetDifficultyMultiplier(options);
            return new SpawnAllAtOnceFormationSpawner(0, GetVShapeFormation(options, dif));
        }

        private Spacecraft[] GetVShapeFormation(LevelGenerationOptions options, float difLevel)
        {

            // Only one simple ship is requested, and it serves as the template. The call must
            // return at least one ship, because only index 0 is read.
            var spacecrafts = GetSpacecrafts(options, difLevel, EnemyModel.Simple, EnemySubModel.None, 1).ToList();


            // The template list is replaced by nrOfShips new copies of that ship, which is seven
            // here.
            spacecrafts = CreateNewSpacecraftsOf(spacecrafts[0], nrOfShips).ToList();
            
            var topPosition = ScreenHelpers.MiddleRightSpawnPoint;

            FormationHelpers.ApplyVFormation(topPosition, spacecrafts, Xoffset, Yoffset, ConfiguredPathFactory);

            return spacecrafts.ToArray();
        }
    }
}
