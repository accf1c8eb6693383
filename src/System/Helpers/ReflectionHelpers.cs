using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Finds the game's classes by what they implement.
    /// </summary>
    public static class ReflectionHelpers
    {
        /// <summary>
        /// Every class of the game's assembly that implements or derives from T and can be built
        /// (not abstract, with a constructor that takes nothing), public or not, in name order.
        /// </summary>
        public static IEnumerable<Type> GetTypesThatImplements<T>()
        {
            return typeof(ReflectionHelpers).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(T).IsAssignableFrom(t)
                            && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }
    }
}
