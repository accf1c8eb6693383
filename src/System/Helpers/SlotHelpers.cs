using System.Linq;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Helpers
{
    public static class SlotHelpers
    {
        /// <summary>
        /// The slots of both, first's before second's.
        /// </summary>
        public static Slots Union(Slots first, Slots second)
        {
            return new Slots(first.Concat(second));
        }
    }
}
