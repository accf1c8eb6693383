/*
 * Supplies camera-shake settings and one shared shaker for the main camera. GetPreset maps a
 * preset value to one of four fixed config pairs. GetShakingBehaviour finds the ShakingBehaviour
 * on the main camera's object once and caches it in a static field, so every later caller drives
 * the same shaker.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public static class CamShakeHelpers
    {
        /// <summary>
        /// Cached shaker shared by all callers. Unity's overloaded null check treats a destroyed
        /// component as null, so a destroyed camera causes a fresh lookup.
        /// </summary>
        private static ShakingBehaviour _shakingBehaviour;


        public static CamShakeConfig GetPreset(CamShakePresets presets)
        {
            switch (presets)
            {
                case CamShakePresets.Small: return Small;
                case CamShakePresets.Medium: return Medium;
                case CamShakePresets.Big: return Big;
                case CamShakePresets.Huge: return Huge;
            }

            // Manual, and any value not listed above, falls back to the Small settings.
            return Small;
        }

        /// <summary>
        /// Each preset property constructs a new config on every read, so a caller that edits the
        /// returned config does not change later reads.
        /// </summary>
        public static CamShakeConfig Small
        {
            get { return new CamShakeConfig(0.2f, 0.075f); }
        }

        public static CamShakeConfig Medium
        {
            get { return new CamShakeConfig(0.5f, 0.1f); }
        }

        public static CamShakeConfig Big
        {
            get { return new CamShakeConfig(0.8f, 0.125f); }
        }

        public static CamShakeConfig Huge
        {
            get { return new CamShakeConfig(1f, 0.15f); }
        }

        public static IShakingBehaviour GetShakingBehaviour()
        {
            if (_shakingBehaviour != null)
            {
                return _shakingBehaviour;
            }

            // Needs a camera tagged as main; Camera.main is null otherwise, and this line then
            // throws.
            return _shakingBehaviour = Camera.main.gameObject.GetOrAddComponent<ShakingBehaviour>();
        }


        /// <summary>
        /// Manual means the caller supplies its own config; StateMachineShakeCamOnEnter skips
        /// GetPreset for it.
        /// </summary>
        public enum CamShakePresets
        {
            Manual,
            Small,
            Medium,
            Big,
            Huge,
        }
    }
}
