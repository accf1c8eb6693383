using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.System.Slam
{
    /// <summary>
    /// Counts events by name: how often each name occurred. Observable, so milestones follow it.
    /// </summary>
    public class EventCounter : ObservableDictionary<string, int>
    {
        /// <summary>
        /// All events counted, over every name.
        /// </summary>
        public int Total
        {
            get { return Values.Sum(); }
        }

        public void Increment(string name)
        {
            int count;
            TryGetValue(name, out count);
            this[name] = count + 1;
        }
    }
}
