namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: laser cross from gilgamesh firing state.
    /// </summary>
    public class LaserCrossFromGilgameshFiringState : GilgameshWeaponModuleState
    {
    }
}
