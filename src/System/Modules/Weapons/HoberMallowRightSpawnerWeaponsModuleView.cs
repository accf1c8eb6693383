namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The HoberMallow's right spawner.
    /// </summary>
    public class HoberMallowRightSpawnerWeaponsModuleView : HoberMallowGenericSpawnerWeaponsModuleView
    {
    }
}
