/*
 * Extension that gives a spacecraft a path from the factory for the right-side spawning area. It
 * then replaces that path's starting point with the given position.
 */
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level
{
    public static class LevelGenHelpers
    {
        public static void SetPathOnSpacecraft(this LevelGenerationOptions options, PathFactory pathFactory,
            Models.Spacecraft.Spacecraft c, Vector2 startPosition)
        {
            c.EnemyConfiguration.Path = pathFactory.GetPath(SpawningAreas.RightSide);
            // This must follow GetPath, because that call assigns a fresh path whose start point
            // this line then overwrites.
            c.EnemyConfiguration.Path.StartingPoint = startPosition;
        }
    }
}
