/*
 * Maps a WeaponWeight to one of four colours set in the inspector, used to mark weapons by weight.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Views
{
    /// <summary>
    /// The colour that marks each weapon weight class.
    /// </summary>
    public class WeightPaletteView : MonoBehaviour
    {
        /// <summary>
        /// Public fields, so they can be set in the Unity inspector; each stays white until then.
        /// </summary>
        public Color Light = Color.white;
        public Color Medium = Color.white;
        public Color Heavy = Color.white;
        public Color SuperHeavy = Color.white;

        public Color GetColor(WeaponWeight weight)
        {
            switch (weight)
            {
                case WeaponWeight.Medium:
                    return Medium;
                case WeaponWeight.Heavy:
                    return Heavy;
                case WeaponWeight.SuperHeavy:
                    return SuperHeavy;
                // Light and any value not listed above fall through to Light's colour.
                default:
                    return Light;
            }
        }
    }
}
