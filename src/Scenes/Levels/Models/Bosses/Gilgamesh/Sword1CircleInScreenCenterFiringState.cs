namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: sword1 circle in screen center firing state.
    /// </summary>
    public class Sword1CircleInScreenCenterFiringState : GilgameshWeaponModuleState
    {
    }
}
