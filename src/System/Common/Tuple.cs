/*
 * Serializable three- and four-item tuples whose items are set once in the constructor and can
 * only be read from outside.
 */
using System;

namespace Assets.Scripts.System.Common
{
    [Serializable]
    public class Tuple<T, Q, R>
    {
        public Tuple(T item1, Q item2, R item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }

        public T Item1 { get; private set; }

        public Q Item2 { get; private set; }

        public R Item3 { get; private set; }
    }

    /// <summary>
    /// Same shape as the three-item version, with a fourth item.
    /// </summary>
    [Serializable]
    public class Tuple<T, Q, R, W>
    {
        public Tuple(T item1, Q item2, R item3, W item4)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
        }

        public T Item1 { get; private set; }

        public Q Item2 { get; private set; }

        public R Item3 { get; private set; }

        public W Item4 { get; private set; }
    }
}
