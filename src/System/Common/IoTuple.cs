/*
 * Serializable pair whose two values are set in the constructor and can be read but not reassigned
 * from outside.
 */
using System;

namespace Assets.Scripts.System.Common
{
    [Serializable]
    public class IoTuple<T, Q>
    {
        public IoTuple(T item1, Q item2)
        {
            Item1 = item1;
            Item2 = item2;
        }

        public T Item1 { get; private set; }

        public Q Item2 { get; private set; }
    }
}
