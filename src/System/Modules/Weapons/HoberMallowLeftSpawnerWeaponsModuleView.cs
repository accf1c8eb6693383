namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The HoberMallow's left spawner.
    /// </summary>
    public class HoberMallowLeftSpawnerWeaponsModuleView : HoberMallowGenericSpawnerWeaponsModuleView
    {
    }
}
