using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Unity.Helpers
{
    public static class CollectionHelpers
    {
        /// <summary>
        /// Takes the first item of the queue and puts it back at the end, so that the queue cycles.
        /// </summary>
        public static T DequeueEnqueue<T>(Queue<T> queue)
        {
            var item = queue.Dequeue();
            queue.Enqueue(item);
            return item;
        }

        /// <summary>
        /// DequeueEnqueue: the first item, moved to the end of the queue.
        /// </summary>
        public static T Cycle<T>(this Queue<T> queue)
        {
            return DequeueEnqueue(queue);
        }

        /// <summary>
        /// Counts one more for the key, starting at one.
        /// </summary>
        public static void AddAndIncrement<T>(this IDictionary<T, int> counts, T key)
        {
            int count;
            counts.TryGetValue(key, out count);
            counts[key] = count + 1;
        }

        /// <summary>
        /// The items in a random order, each once.
        /// </summary>
        public static IEnumerable<T> UniqueShuffle<T>(this IEnumerable<T> source)
        {
            var items = source.ToList();
            for (var i = items.Count - 1; i > 0; i--)
            {
                var j = Random.Range(0, i + 1);
                var item = items[i];
                items[i] = items[j];
                items[j] = item;
            }

            return items;
        }

        /// <summary>
        /// Shuffled rounds of the items without end, so that more can be taken than there are; none
        /// when there are no items.
        /// </summary>
        public static IEnumerable<T> InfiniteShuffle<T>(this IEnumerable<T> source)
        {
            var items = source.ToList();
            if (items.Count == 0)
            {
                yield break;
            }

            while (true)
            {
                foreach (var item in items.UniqueShuffle())
                {
                    yield return item;
                }
            }
        }
    }
}
