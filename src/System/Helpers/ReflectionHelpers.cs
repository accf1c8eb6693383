using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Finds the game's classes by what they implement.
    /// </summary>
    public static class ReflectionHelpers
    {
        /// <summary>
        /// Every concrete class of the game's assembly that implements or derives from T, public or
        /// not, and that can be built with no arguments, in name order. Bases that take their
        /// values from subclasses (and classes whose only constructor is not public) are left out.
        /// </summary>
        public static IEnumerable<Type> GetTypesThatImplements<T>()
        {
            return typeof(ReflectionHelpers).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(T).IsAssignableFrom(t)
                            && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }
    }
}
