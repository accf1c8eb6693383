using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The HoberMallow's center cannons; their tell animation runs on the CenterFiring parameter.
    /// </summary>
    public class HoberMallowCenterWeaponsModuleView : HoberMallowWeaponModuleView
    {
        protected override int GetFiringTellParameterHash()
        {
            return HoberMallowBossData.TriggerCenterFiring;
        }
    }
}
