/*
 * Carries the settings a shield view is built from (radius, colour, damage flag, animation switch
 * and time) and provides two preset option sets, Default and Enemy. ShieldConfigurator copies each
 * value onto the object's ShieldView and then initializes the view.
 */
using UnityEngine;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class ShieldViewConfigOptions : GameObjectConfigurationOptions
    {
        public ShieldViewConfigOptions()
        {
            // Object initializers run after the constructor, and neither preset sets DealsDamage,
            // so both presets keep it true. A caller who wants a harmless shield must set it to
            // false explicitly.
            DealsDamage = true;
        }

        public float Radius { get; set; }
        public Color ShieldColor { get; set; }

        public bool AnimateShield { get; set; }
        /// <summary>
        /// The value is passed straight to the view's AnimationTime; both presets use 500.
        /// </summary>
        public float AnimationTime { get; set; }
        public bool DealsDamage { get; set; }

        /// <summary>
        /// static readonly fixes only the reference, not the contents. The properties stay
        /// settable, so a change made through Default is seen by every later reader of the preset.
        /// </summary>
        public static readonly ShieldViewConfigOptions Default = new ShieldViewConfigOptions
                                                                     {
                                                                         Radius = 0.5f,
                                                                         AnimateShield = true,
                                                                         AnimationTime = 500,
                                                                         ShieldColor = new Color32(0x17, 0x77, 0xd6, 0xff)
                                                                     };

        /// <summary>
        /// Matches Default in radius, animation and damage settings and differs only in
        /// ShieldColor.
        /// </summary>
        public static readonly ShieldViewConfigOptions Enemy = new ShieldViewConfigOptions
                                                                   {
                                                                       Radius =
                                                                           0.5f,
                                                                       AnimateShield
                                                                           =
                                                                           true,
                                                                       AnimationTime
                                                                           =
                                                                           500,
                                                                       ShieldColor
                                                                           =
                                                                           new
                                                                           Color32
                                                                           (
                                                                               0xdc
                                                                               ,
                                                                               0x14
                                                                               ,
                                                                               0x3c
                                                                               ,
                                                                               0xff
                                                                               )
                                                                   };
    }
}
