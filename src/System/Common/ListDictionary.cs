/*
 * Dictionary from each key to a List of values. The Add overloads create the list on first use,
 * and the other helpers check, pick at random from, or take the first value of a key's list.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Common
{
    public class ListDictionary<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        public void Add(TKey key, TValue value)
        {

            if (!this.ContainsKey(key))
            {
                base.Add(key, new List<TValue>());
            }

            this[key].Add(value);
        }

        /// <summary>
        /// AsEnumerable makes the call pick the IEnumerable overload; passing the array directly
        /// would call this same params method again.
        /// </summary>
        public void Add(TKey key, params TValue[] value)
        {
            Add(key, value.AsEnumerable());
        }

        public void Add(TKey key, IEnumerable<TValue> value)
        {
            if (!this.ContainsKey(key))
            {
                base.Add(key, new List<TValue>());
            }

            this[key].AddRange(value);
        }

        /// <summary>
        /// Throws when the key is missing or its list is empty; the result depends on the Shuffle
        /// helper.
        /// </summary>
        public TValue GetRandom(TKey key)
        {
            return this[key].Shuffle().First();
        }

        public bool HasValue(TKey key)
        {
            // Needed because Dequeue leaves keys with empty lists in place.
            return this.ContainsKey(key) && this[key].Count > 0;
        }

        /// <summary>
        /// Takes the value at the front of the list and removes it; like GetRandom, it throws on a
        /// missing key or an empty list.
        /// </summary>
        public TValue Dequeue(TKey key)
        {
            var item = this[key].First();
            this[key].Remove(item);
            return item;
        }

        /// <summary>
        /// Hides Dictionary.Remove; a missing key is ignored.
        /// </summary>
        public void Remove(TKey key)
        {
            if (this.ContainsKey(key))
            {
                base.Remove(key);
            }
        }
    }
}
