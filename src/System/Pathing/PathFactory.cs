/*
 * Creates Path instances for a spawning area in one of two ways. GetPath(area) shuffles a list of
 * factory delegates and invokes the first. GetPath(type, area) maps a PathType value to a concrete
 * path class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Pathing
{
    public class PathFactory
    {
        private class PathDifficulty
        {
            public LevelDifficulty Difficulty { get; set; }
            public Func<SpawningAreas, Path> PathFactory { get; set; }
        }

        /// <summary>
        /// Holds a single delegate, so the random GetPath always builds a BezierPath.
        /// </summary>
        private List<Func<SpawningAreas, Path>> _pathDifficulties = new
            List<Func<SpawningAreas, Path>>
            {
                (a) => new BezierPath(a)
            };

        /// <summary>
        /// Returns a Path picked at random among the available ones.
        /// </summary>
        /// <param name="area">Area where the path starts.</param>
        /// <returns></returns>
        public Path GetPath(SpawningAreas area)
        {
            // The order is shuffle, take the first delegate, then call it with the area, so each
            // call builds a new path.
            return _pathDifficulties
                .Shuffle()
                .First()
                .Invoke(area);
        }

        public Path GetPath(PathType path, SpawningAreas spawningArea)
        {
            // Any PathType not listed returns null, so callers must check the result.
            switch (path)
            {
                case PathType.Bezier:
                    return new BezierPath(spawningArea);
                case PathType.LinearHorizontal:
                    return new LinearHorizontalPath(spawningArea);
                case PathType.TopLeftToBottomRight:
                    return new TopLeftoToBottomRightPath(spawningArea);
                case PathType.Z:
                    return new ZPath(spawningArea);
                case PathType.Static:
                    return new LinearHorizontalToStaticPath(spawningArea);
                case PathType.HorizontalTransient:
                    return new LinearHorizontalTransientPath(spawningArea);
                case PathType.VerticalStrafing:
                    // 0.8 is the screen percentage, giving strafing offsets of plus and minus 80%
                    // of WorldSize.y around the start's height.
                    return new VerticalStrafingPath(spawningArea, 0.8f);
                default:
                    return null;
            }
        }
    }
}
