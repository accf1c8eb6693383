using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The HoberMallow's left cannons; their tell animation runs on the LeftFiring parameter.
    /// </summary>
    public class HoberMallowLeftWeaponsModuleView : HoberMallowWeaponModuleView
    {
        protected override int GetFiringTellParameterHash()
        {
            return HoberMallowBossData.TriggerLeftFiring;
        }
    }
}
