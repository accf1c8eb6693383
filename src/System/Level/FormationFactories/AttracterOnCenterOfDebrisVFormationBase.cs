using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// A V of debris with an attracter in its centre, flying along with it.
    /// </summary>
    public abstract class AttracterOnCenterOfDebrisVFormationBase : SpacecraftOnCenterOfVFormationBase
    {
        protected AttracterOnCenterOfDebrisVFormationBase(int minLevel, SpacecraftOnCenterVFormationConfiguration configuration)
            : base(minLevel, configuration)
        {
        }

        protected override IEnumerable<Spacecraft> GetRestOfFormation(Spacecraft formationSpacecraft, LevelGenerationOptions options)
        {
            var attracter = GetEnemies(options, EnemyModel.Attracter, EnemySubModel.SimpleAttracter, 1).First();
            // The V's tip is at the spawn point; the attracter sits one offset behind it.
            attracter.EnemyConfiguration.Path = GetPathing(ScreenHelpers.MiddleRightSpawnPoint + new UnityEngine.Vector2(Xoffset, 0f));
            return new[] { attracter };
        }
    }
}
