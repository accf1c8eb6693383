/*
 * Spawns two simple enemies together, one on a path for the top and one for the bottom, both
 * moving at the configured target speed. Subclasses supply the paths through GetPath. The triangle
 * variant places the two paths symmetrically at heights yMin*1.2 and -yMin*1.2.
 */
using System;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public abstract class SpacecraftSpawningOnTopAndBottomBase : FormationFactoryBase<FormationConfiguration>
    {
        public abstract Path GetPath(bool isTop);

        protected SpacecraftSpawningOnTopAndBottomBase(int minLevel) : base(minLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // FormationConfiguration has to be assigned before this call, otherwise it throws.
            if(FormationConfiguration == null) throw new InvalidOperationException("FormationConfiguration required");

            // GetEnemies is called once for each ship, and only the first result of each call is
            // kept.
            var first = GetEnemies(options, EnemyModel.Simple).First();
            var second = GetEnemies(options, EnemyModel.Simple).First();

            first.Speed = second.Speed = FormationConfiguration.TargetSpeed;
            // InitialSpeed matches TargetSpeed, so the ships keep the same speed from spawn
            // onward.
            first.InitialSpeed = second.InitialSpeed = first.Speed;

            first.EnemyConfiguration.Path = GetPath(true);
            second.EnemyConfiguration.Path = GetPath(false);

            return new SpawnAllAtOnceFormationSpawner(new[]
            {
                first,
                second
            });
        }

    }

    public class TrianglePathSpacecraftSpawningOnTopAndBottom : SpacecraftSpawningOnTopAndBottomBase
    {
        public TrianglePathSpacecraftSpawningOnTopAndBottom() : base(FormationHelpers.NoLevel)
        {
        }

        public override Path GetPath(bool isTop)
        {
            // The sign flips the height for the top ship. For example, if yMin were -5, the top
            // path would sit at y 6 and the bottom one at y -6, both at x 2.
            return new TriangleTransientPath(new UnityEngine.Vector2(2f, PathHelpers.WaypointAreaLimits.yMin * 1.2f * (isTop ? -1 : 1))); 
        }
    }
}
