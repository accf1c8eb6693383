namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Gilgamesh
{
    /// <summary>
    /// One firing pattern of the Gilgamesh boss. The boss data holds, per difficulty, the
    /// patterns it may use while visible and while invisible.
    /// </summary>
    public abstract class GilgameshWeaponModuleState
    {
    }
}
