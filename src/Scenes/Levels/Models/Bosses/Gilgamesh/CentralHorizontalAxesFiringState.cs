namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: central horizontal axes firing state.
    /// </summary>
    public class CentralHorizontalAxesFiringState : GilgameshWeaponModuleState
    {
    }
}
