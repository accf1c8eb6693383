namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh horizontal all laser firing state.
    /// </summary>
    public class GilgameshHorizontalAllLaserFiringState : GilgameshWeaponModuleState
    {
    }
}
