namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh sword13 horizontal firing state.
    /// </summary>
    public class GilgameshSword13HorizontalFiringState : GilgameshWeaponModuleState
    {
    }
}
