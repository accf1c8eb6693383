/*
 * Boss difficulty tiers from VeryEasy up to VeryHard, followed by Lost.
 */
namespace Assets.Scripts.System.Models
{
    public enum BossDifficulty
    {
        VeryEasy,
        Easy,
        Medium,
        Hard,
        VeryHard,
        Lost
    }
}
