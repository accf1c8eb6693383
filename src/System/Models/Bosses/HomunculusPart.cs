using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// A part of the Homunculus boss (an eye, the belly, a head). A part with an AliveTime other
    /// than 0 goes away after that many seconds. The health a part loses, its boss loses: the boss
    /// is hurt through its parts, and its stages follow.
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

        public override float Health
        {
            get { return base.Health; }
            set
            {
                if (Parent != null && value < base.Health) Parent.Health -= base.Health - value;
                base.Health = value;
            }
        }

        public HomunculusPartType PartType { get; set; }
        public int PartNumber { get; set; }
        public float AliveTime { get; set; }
    }
}
