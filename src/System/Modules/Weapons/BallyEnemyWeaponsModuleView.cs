/*
 * An enemy weapons module that plays a sound each time a weapon fires while the module is enabled.
 */
using Assets.Scripts.System.Services;

namespace Assets.Scripts.System.Modules.Weapons
{
    public class BallyEnemyWeaponsModuleView : ControlledEnemyWeaponsModuleView
    {
        public IAudioService AudioService { get; set; }
        public MiscSound Sound { get; set; }
        public UniqueAudioConfig UniqueAudioConfig { get; set; }

        protected override void Start()
        {
            base.Start();
            // Falls back to a non-looping configuration when none was assigned before Start.
            UniqueAudioConfig = UniqueAudioConfig ?? new UniqueAudioConfig { Loop = false };
        }

        protected override void OnFireWeapon()
        {
            if (IsEnabled)
            {
                // The key comes from this instance's hash code, so separate instances use separate
                // keys. AudioService and Sound must be set beforehand.
                AudioService.PlayUnique(Sound, this.GetHashCode().ToString(), UniqueAudioConfig);
            }
        }
    }
}
