using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui.Model.Graphs
{
    /// <summary>
    /// The run map: points joined by lines that lead from the first point to the last. Points
    /// enumerate in the order they were added.
    /// </summary>
    public class Graph<T> : IEnumerable<GraphPoint<T>>
    {
        private readonly List<GraphPoint<T>> _points = new List<GraphPoint<T>>();
        private readonly List<GraphLine<T>> _lines = new List<GraphLine<T>>();

        public GraphPoint<T> FirstPoint
        {
            get { return _points.FirstOrDefault(); }
        }

        public GraphPoint<T> LastPoint
        {
            get { return _points.LastOrDefault(); }
        }

        public int NrOfPoints
        {
            get { return _points.Count; }
        }

        public IEnumerable<GraphLine<T>> Lines
        {
            get { return _lines; }
        }

        public GraphPoint<T> AddPoint(T item, Vector2 position, int level)
        {
            var point = new GraphPoint<T>(item, position, level);
            _points.Add(point);
            return point;
        }

        /// <summary>
        /// Joins a point to one after it; joining them twice gives the same line.
        /// </summary>
        public GraphLine<T> Connect(GraphPoint<T> from, GraphPoint<T> to)
        {
            var line = from.Connections.FirstOrDefault(l => l.End == to);
            if (line != null) return line;
            line = new GraphLine<T>(from, to);
            from.Connections.Add(line);
            _lines.Add(line);
            return line;
        }

        public IEnumerator<GraphPoint<T>> GetEnumerator()
        {
            return _points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
