using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Model.Graphs
{
    /// <summary>
    /// A point of the graph: its item, its place on the map, its depth from the first point, and
    /// the lines to the points after it.
    /// </summary>
    public class GraphPoint<T>
    {
        public GraphPoint(T item, Vector2 position, int level)
        {
            Item = item;
            Position = position;
            Level = level;
            Connections = new List<GraphLine<T>>();
        }

        public T Item { get; private set; }

        public Vector2 Position { get; set; }

        public int Level { get; set; }

        public List<GraphLine<T>> Connections { get; private set; }
    }
}
