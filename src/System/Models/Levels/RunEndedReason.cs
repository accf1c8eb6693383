/*
 * Why a run ended, as passed to ILog.RunEnd.
 */
namespace Assets.Scripts.System.Models.Levels
{
    public enum RunEndedReason
    {
        Died,
        Quit,
        QuitGraphSelection,
        Completed
    }
}
