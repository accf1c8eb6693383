namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: gilgamesh horizontal central laser firing state.
    /// </summary>
    public class GilgameshHorizontalCentralLaserFiringState : GilgameshWeaponModuleState
    {
    }
}
