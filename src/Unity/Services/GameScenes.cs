namespace Assets.Scripts.Unity.Services
{
    /// <summary>
    /// The game's scenes; a value's name is the name the scene is loaded by. None means no scene to
    /// go to, Null no scene to load.
    /// </summary>
    public enum GameScenes
    {
        None,
        Null,
        MainMenu,
        Levels,
        LevelEnd,
        GameOver,
        EndlessGameOver,
        EndlessMode,
        RunCompleted,
        MissionRewards,
        SpacecraftSelectionMenu,
        Consumables,
        PauseMenu,
        Options,
        About,
        Tutorial,
        LangSelPop,
        StellarNet,
        Nightmare,
        LostGalaxy
    }
}
