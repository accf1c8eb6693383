using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.Scenes.StellarNet.Models
{
    /// <summary>
    /// A row of the StellarNet mission list: a mission, its grade, and how often it was offered
    /// and completed.
    /// </summary>
    public class MissionInfo
    {
        public string Id { get; set; }

        public MissionType Type { get; set; }

        public int Offered { get; set; }

        public int Completed { get; set; }
    }
}
