namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: kairiken from gilgamesh to player quadrant state.
    /// </summary>
    public class KairikenFromGilgameshToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
