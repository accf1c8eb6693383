namespace Assets.Scripts.Scenes.Components.Ui.Model.Graphs
{
    /// <summary>
    /// A line from a point to one after it.
    /// </summary>
    public class GraphLine<T>
    {
        public GraphLine(GraphPoint<T> start, GraphPoint<T> end)
        {
            Start = start;
            End = end;
        }

        public GraphPoint<T> Start { get; private set; }

        public GraphPoint<T> End { get; private set; }

        /// <summary>
        /// The other end of the line, seen from the given point.
        /// </summary>
        public GraphPoint<T> GetChildPoint(GraphPoint<T> point)
        {
            return point == Start ? End : Start;
        }
    }
}
