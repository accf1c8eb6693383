namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: vertical lasers from gilgamesh firing state.
    /// </summary>
    public class VerticalLasersFromGilgameshFiringState : GilgameshWeaponModuleState
    {
    }
}
