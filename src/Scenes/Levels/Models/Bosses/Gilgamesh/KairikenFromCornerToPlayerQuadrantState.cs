namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: kairiken from corner to player quadrant state.
    /// </summary>
    public class KairikenFromCornerToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
