namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh sword1 horizontal then vertical firing state.
    /// </summary>
    public class GilgameshSword1HorizontalThenVerticalFiringState : GilgameshWeaponModuleState
    {
    }
}
