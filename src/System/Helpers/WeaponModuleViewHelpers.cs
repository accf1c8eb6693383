using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// Where and at what angle a weapon mount fires: the slot's position (at the ship's scale) turned
    /// with the ship, in world space, and the slot's rotation, which FireWeapon adds to the module's.
    /// </summary>
    public static class WeaponModuleViewHelpers
    {
        public static Vector3 GetFiringPointView(SpacecraftView view, Slot slot)
        {
            return GetFiringPoint(view.transform, slot);
        }

        public static Vector2 GetFiringPoint(SpacecraftWeaponsModuleView module, Slot slot)
        {
            return GetFiringPoint(module.transform, slot);
        }

        public static Quaternion GetFiringRotation(SpacecraftWeaponsModuleView module, Slot slot)
        {
            return Quaternion.AngleAxis(slot.Rotation, Vector3.forward);
        }

        private static Vector3 GetFiringPoint(Transform transform, Slot slot)
        {
            var offset = new Vector3(slot.X * slot.Scale, slot.Y * slot.Scale, 0f);
            return transform.position + transform.rotation * offset;
        }
    }
}
