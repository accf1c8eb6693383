/*
 * Fires every shot from the object's current position. It plays the player weapon sound for each
 * unmuted weapon once Init has supplied an audio service.
 */
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public class ContinuousFiringSourceFromPlayerWeaponsModuleView : ContinuousFiringSourceWeaponsModuleView
    {
        protected IAudioService AudioService;

        /// <summary>
        /// Optional. Without it, AudioService stays null and shots are silent.
        /// </summary>
        public void Init(IAudioService audioService)
        {
            AudioService = audioService;
        }

        protected override Vector3 GetFiringPoint(WeaponSlot weaponSlot)
        {
            return gameObject.transform.position;
        }

        protected override void OnFireWeapon(Weapon weapon)
        {
            // The base hook runs first, then the sound plays.
            base.OnFireWeapon(weapon);
            if (AudioService != null && weapon.Muted == false)
            {
                AudioService.PlayPlayerWeaponFired(weapon);
            }
        }
    }
}
