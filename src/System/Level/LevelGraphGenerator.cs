using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// Builds the run map. The run is cut in one stretch per boss: LayersPerBoss layers of two or
    /// three levels side by side, then the boss alone, through which every path goes. The last
    /// boss is the final boss and the end of the map (MlEnd). One merchant sits in each of the
    /// first stretches, and the ship unlock, when there is one, in the first stretch. A point's
    /// Level is its depth, counted from 1 at the first layer.
    /// </summary>
    public class LevelGraphGenerator
    {
        private const int LayersPerBoss = 3;
        private const int MinWidth = 2;
        private const int MaxWidth = 3;
        private const float LayerSpacing = 220f;
        private const float PointSpacing = 160f;

        public GraphPoint<LevelDetails> MlEnd { get; private set; }

        public Graph<LevelDetails> GenerateGraph(int nrOfBosses, int nrOfMerchants, bool canUnlockShip)
        {
            var graph = new Graph<LevelDetails>();
            var stretches = new List<List<List<GraphPoint<LevelDetails>>>>();
            var previous = new List<GraphPoint<LevelDetails>>();
            var depth = 0;

            for (var boss = 1; boss <= nrOfBosses; boss++)
            {
                var stretch = new List<List<GraphPoint<LevelDetails>>>();
                for (var layer = 0; layer < LayersPerBoss; layer++)
                {
                    depth++;
                    var width = Mathf.Min(MaxWidth, RandomHelpers.Range(MinWidth, MaxWidth + 1));
                    var points = AddLayer(graph, depth, width, LevelType.Regular);
                    Connect(graph, previous, points);
                    stretch.Add(points);
                    previous = points;
                }

                stretches.Add(stretch);
                depth++;
                var bossPoint = AddLayer(graph, depth, 1, LevelType.Boss);
                Connect(graph, previous, bossPoint);
                previous = bossPoint;
                MlEnd = bossPoint[0];
            }

            if (MlEnd == null)
            {
                return graph;
            }

            MlEnd.Item.IsFinalBoss = true;

            // Merchants go one to a stretch from the first on (round again when there are more
            // merchants than stretches), preferring the middle layer; never on a taken point.
            for (var m = 0; m < nrOfMerchants; m++)
            {
                SetSpecial(stretches[m % stretches.Count], LayersPerBoss / 2, LevelType.Merchant);
            }

            if (canUnlockShip)
            {
                SetSpecial(stretches[0], LayersPerBoss - 1, LevelType.ShipUnlock);
            }

            return graph;
        }

        private static void SetSpecial(List<List<GraphPoint<LevelDetails>>> stretch, int preferredLayer, LevelType type)
        {
            var free = stretch[preferredLayer].Where(p => p.Item.LevelType == LevelType.Regular).ToList();
            if (free.Count == 0)
            {
                free = stretch.SelectMany(l => l).Where(p => p.Item.LevelType == LevelType.Regular).ToList();
            }

            var point = free.Shuffle().FirstOrDefault();
            if (point != null)
            {
                point.Item.LevelType = type;
            }
        }

        private static List<GraphPoint<LevelDetails>> AddLayer(Graph<LevelDetails> graph, int depth, int width, LevelType type)
        {
            var points = new List<GraphPoint<LevelDetails>>();
            for (var i = 0; i < width; i++)
            {
                var position = new Vector2(depth * LayerSpacing, (i - (width - 1) / 2f) * PointSpacing);
                var details = new LevelDetails
                {
                    Difficulty = depth,
                    LevelType = type
                };
                points.Add(graph.AddPoint(details, position, depth));
            }

            return points;
        }

        /// <summary>
        /// Every point of the next layer gets a line from the nearest point before it, and every
        /// point before gets at least one line forward, so no level is cut off. Lines never cross
        /// more than one row.
        /// </summary>
        private static void Connect(Graph<LevelDetails> graph, List<GraphPoint<LevelDetails>> from, List<GraphPoint<LevelDetails>> to)
        {
            if (from.Count == 0)
            {
                return;
            }

            foreach (var next in to)
            {
                graph.Connect(Nearest(from, next), next);
            }

            foreach (var point in from.Where(p => p.Connections.Count == 0))
            {
                graph.Connect(point, Nearest(to, point));
            }
        }

        private static GraphPoint<LevelDetails> Nearest(IEnumerable<GraphPoint<LevelDetails>> points, GraphPoint<LevelDetails> point)
        {
            return points.OrderBy(p => Mathf.Abs(p.Position.y - point.Position.y)).First();
        }
    }
}
