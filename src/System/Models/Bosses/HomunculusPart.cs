using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// A part of the Homunculus boss (an eye, the belly, a head). A part with an AliveTime other
    /// than 0 goes away after that many seconds.
    /// </summary>
    public class HomunculusPart : Spacecraft.Spacecraft
    {
        public HomunculusPart()
        {
        }

        public HomunculusPart(Homunculus parent)
        {
            Parent = parent;
            Name = parent.Name;
            DisplayName = parent.DisplayName;
        }

        [JsonIgnore]
        public Homunculus Parent { get; private set; }

        public HomunculusPartType PartType { get; set; }
        public int PartNumber { get; set; }
        public float AliveTime { get; set; }
    }
}
