namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: central cross axes firing state slow.
    /// </summary>
    public class CentralCrossAxesFiringStateSlow : GilgameshWeaponModuleState
    {
    }
}
