/*
 * Picks a random value of an enum or parses one from its name.
 */
using System;

namespace Assets.Scripts.System.Helpers
{
    public static class EnumHelpers
    {
        public static T GetRandomEnumValue<T>() where T : struct
        {
            var values = Enum.GetValues(typeof(T));
            // The int overload of Range excludes the maximum, so indexes 0 to Length-1 are drawn.
            return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
        }

        /// <summary>
        /// The value of T named name.
        /// </summary>
        public static T Get<T>(string name) where T : struct
        {
            // Throws for a name that isn't a member of T.
            return (T)Enum.Parse(typeof(T), name);
        }
    }
}
