using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones
{
    /// <summary>
    /// A milestone drawn for one run; its MissionType sets the reward it earns.
    /// </summary>
    public interface IMission : IMilestone
    {
        MissionType MissionType { get; }
    }
}
