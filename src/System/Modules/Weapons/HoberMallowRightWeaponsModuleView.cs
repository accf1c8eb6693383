using Assets.Scripts.Scenes.Levels.Models.Bosses.HoberMallow;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The HoberMallow's right cannons; their tell animation runs on the RightFiring parameter.
    /// </summary>
    public class HoberMallowRightWeaponsModuleView : HoberMallowWeaponModuleView
    {
        protected override int GetFiringTellParameterHash()
        {
            return HoberMallowBossData.TriggerRightFiring;
        }
    }
}
