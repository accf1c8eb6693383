namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh sword1 all sides slow firing state.
    /// </summary>
    public class GilgameshSword1AllSidesSlowFiringState : GilgameshWeaponModuleState
    {
    }
}
