using Assets.Scripts.Scenes.Levels.Models.Bosses.Babushka;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.Scenes.Levels.Models.Bosses.Babushkas
{
    /// <summary>
    /// Carries only loadout, slots and idle time. Every hook keeps the empty base behaviour, so it
    /// plays no sound and sets no trigger.
    /// </summary>
    public class BabushkaMockWeaponsModuleState : BabushkaWeaponsModuleState
    {
        public BabushkaMockWeaponsModuleState(Loadout loadout, Slots slots, float idleDuration) : base(loadout,
            slots, idleDuration)
        {
        }
    }

}
