/*
 * Level states, from start through waves, boss, pause and death to cleanup.
 */
namespace Assets.Scripts.System.Models.Levels
{
    public enum LevelState
    {
        Start,
        Wave,
        Boss,
        Pause,
        Resume,
        PlayerDead,
        End,
        Quit,
        Cleanup
    }
}
