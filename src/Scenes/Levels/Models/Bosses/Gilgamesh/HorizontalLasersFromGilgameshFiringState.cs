namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: horizontal lasers from gilgamesh firing state.
    /// </summary>
    public class HorizontalLasersFromGilgameshFiringState : GilgameshWeaponModuleState
    {
    }
}
