/*
 * Fires an arsenal for a limited time window and then removes itself. SetParameters must supply
 * the arsenal before the delay elapses. Update accumulates time, and once the delay has passed it
 * fires each weapon whose next fire time has arrived. After the delay plus the duration it
 * destroys this component. Subclasses choose the firing point and may react to each shot.
 */
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public abstract class ContinuousFiringSourceWeaponsModuleView : WeaponsModuleView
    {
        private float _duration;
        private float _delay;
        private Arsenal _arsenal;
        private string _creator;

        public void SetParameters(float duration, Arsenal arsenal, float delay = 0f, string creator = null)
        {
            _duration = duration;
            _delay = delay;
            _arsenal = arsenal;
            _creator = creator;
        }

        private float _time;

        protected override void Update()
        {
            // For example, a delay of 1 and a duration of 2 fire while _time is between 1 and 3.
            // The first frame after 3 destroys the component.
            if (_time >= _delay)
            {
                if (_time <= _duration + _delay)
                {
                    foreach (var weaponSlot in _arsenal)
                    {
                        if (Time.time >= weaponSlot.Weapon.NextFireTime)
                        {
                            // The next shot is scheduled one period ahead. A FireRate of 4 gives
                            // 0.25 s, and a FireRate of 0 yields an infinite time, so that weapon
                            // never fires again.
                            weaponSlot.Weapon.NextFireTime = Time.time + 1 / weaponSlot.Weapon.FireRate;
                            var firingPoint = GetFiringPoint(weaponSlot);
                            // Rotates about the z axis by the slot's rotation in degrees.
                            var rotation = Quaternion.identity *
                                           Quaternion.AngleAxis(weaponSlot.Slot.Rotation, Vector3.forward);
                            var info = GenerateProjectileInformation();
                            FireWeapon(weaponSlot.Weapon, firingPoint, rotation, gameObject.tag, info);
                            OnFireWeapon(weaponSlot.Weapon);
                        }
                    }
                }
                else
                {
                    // Destroys only this component, not the GameObject.
                    Destroy(this);
                }
            }
            // Time is added after the checks, so the first frame sees 0 and a delay of 0 fires on
            // that frame.
            _time += Time.deltaTime;
        }

        protected abstract Vector3 GetFiringPoint(WeaponSlot weaponSlot);

        protected virtual void OnFireWeapon(Weapon weapon) { }

        /// <summary>
        /// With no creator, shots carry no projectile information. Otherwise they are marked as
        /// created by a feature, with the creator's name.
        /// </summary>
        private ProjectileInformation GenerateProjectileInformation()
        {
            if (_creator == null)
            {
                return null;
            }

            return new ProjectileInformation
            {
                CreatedByFeature = true,
                Creator = _creator
            };
        }
    }
}
