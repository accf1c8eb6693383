using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Unity.Helpers
{
    /// <summary>
    /// Finds the types of the game that derive from a type.
    /// </summary>
    public static class ReflectionHelpers
    {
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
