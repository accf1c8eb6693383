/*
 * Mission tiers, whose ordinals run Bronze (0), Silver (1) and Gold (2).
 */
namespace Assets.Scripts.System.Slam.Model
{
    public enum MissionType
    {
        Bronze,
        Silver,
        Gold
    }
}
