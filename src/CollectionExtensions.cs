using System.Collections.Generic;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts
{
    /// <summary>
    /// The game's Shuffle, which the scripts call on their collections. It sits in the scripts' root
    /// namespace, which encloses every caller, so that their calls find it before the framework's own
    /// Enumerable.Shuffle that their System.Linq import also offers; the order comes from the engine's
    /// random numbers.
    /// </summary>
    public static class CollectionExtensions
    {
        public static IEnumerable<T> Shuffle<T>(this IEnumerable<T> source)
        {
            return source.UniqueShuffle();
        }
    }
}
