using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Finds the game's classes by what they implement or derive from.
    /// </summary>
    public static class ReflectionHelpers
    {
        /// <summary>
        /// Every concrete class of the game's assembly that implements or derives from T, public or
        /// not, in name order.
        /// </summary>
        public static IEnumerable<Type> GetTypesThatImplements<T>()
        {
            return typeof(ReflectionHelpers).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(T).IsAssignableFrom(t))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }

        /// <summary>
        /// T and every type of the game's assembly that derives from it.
        /// </summary>
        public static IEnumerable<Type> GetAllSubTypes<T>()
        {
            return typeof(T).GetAllSubTypes();
        }

        /// <summary>
        /// The type and every type of the game's assembly that derives from it.
        /// </summary>
        public static IEnumerable<Type> GetAllSubTypes(this Type type)
        {
            return typeof(ReflectionHelpers).Assembly.GetTypes()
                .Where(type.IsAssignableFrom)
                .ToList();
        }
    }
}
