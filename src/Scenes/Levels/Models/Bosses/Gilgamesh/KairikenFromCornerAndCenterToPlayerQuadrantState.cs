namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: kairiken from corner and center to player quadrant state.
    /// </summary>
    public class KairikenFromCornerAndCenterToPlayerQuadrantState : GilgameshWeaponModuleState
    {
    }
}
