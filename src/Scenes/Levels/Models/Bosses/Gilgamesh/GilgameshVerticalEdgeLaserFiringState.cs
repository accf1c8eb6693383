namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh vertical edge laser firing state.
    /// </summary>
    public class GilgameshVerticalEdgeLaserFiringState : GilgameshWeaponModuleState
    {
    }
}
