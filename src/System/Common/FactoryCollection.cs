/*
 * List of Func<T> factories whose constructors mirror List's: empty, copied from a non-null
 * sequence, or with an initial capacity.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Assets.Scripts.System.Common
{
    public class FactoryCollection<T> : List<Func<T>>
    {
        public FactoryCollection()
        { }

        public FactoryCollection([NotNull] IEnumerable<Func<T>> collection) : base(collection)
        { }

        public FactoryCollection(int capacity) : base(capacity)
        { }
    }
}
