using System.Collections.Generic;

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
    }
}
