namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: axe from gilgamesh to player quadrant state.
    /// </summary>
    public class AxeFromGilgameshToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
