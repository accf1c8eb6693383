namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh vertical cross lasers firing state.
    /// </summary>
    public class GilgameshVerticalCrossLasersFiringState : GilgameshWeaponModuleState
    {
    }
}
