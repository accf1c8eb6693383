namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Interface sounds; each name is also the name of its clip under Audio/Ui.
    /// </summary>
    public enum UiSound
    {
        Ok,
        Selected,
        StartGame,
        ActivateGoldMode,
        DeactiveGoldMode
    }
}
