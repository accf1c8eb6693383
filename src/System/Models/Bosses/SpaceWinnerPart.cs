using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// A head, body or tail of a Space Winner chain; Order is its place in the drawing order.
    /// </summary>
    public class SpaceWinnerPart : Spacecraft.Spacecraft
    {
        [JsonIgnore]
        public SpaceWinnerWorm Parent { get; set; }

        public SpaceWinnerPartType PartType { get; set; }

        public int Order { get; set; }

        public bool IsHead
        {
            get { return PartType == SpaceWinnerPartType.Head; }
        }
    }
}
