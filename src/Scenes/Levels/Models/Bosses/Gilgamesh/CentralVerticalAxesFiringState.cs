namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: central vertical axes firing state.
    /// </summary>
    public class CentralVerticalAxesFiringState : GilgameshWeaponModuleState
    {
    }
}
