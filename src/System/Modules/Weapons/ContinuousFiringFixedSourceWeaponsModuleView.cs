/*
 * Fires from the slot's X and Y taken as given, ignoring where the object currently is.
 */
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    public class ContinuousFiringFixedSourceWeaponsModuleView : ContinuousFiringSourceWeaponsModuleView
    {
        protected override Vector3 GetFiringPoint(WeaponSlot weaponSlot)
        {
            // The Vector2 is widened to a Vector3 with a z of 0.
            return new Vector2(weaponSlot.Slot.X, weaponSlot.Slot.Y);
        }
    }
}
