namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh horizontal edge laser firing state.
    /// </summary>
    public class GilgameshHorizontalEdgeLaserFiringState : GilgameshWeaponModuleState
    {
    }
}
