namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: kairiken from center to player quadrant state.
    /// </summary>
    public class KairikenFromCenterToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
