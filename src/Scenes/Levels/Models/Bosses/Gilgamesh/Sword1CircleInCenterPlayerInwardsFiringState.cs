namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// Gilgamesh firing pattern: sword1 circle in center player inwards firing state.
    /// </summary>
    public class Sword1CircleInCenterPlayerInwardsFiringState : GilgameshWeaponModuleState
    {
    }
}
