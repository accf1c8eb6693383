namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// Gilgamesh's weapons; the firing states of the boss fire through it.
    /// </summary>
    public class GilgameshWeaponsModuleView : BossWeaponModuleView
    {
    }
}
