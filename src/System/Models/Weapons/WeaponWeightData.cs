/*
 * Maps each weapon weight class to a speed modifier, rising by 0.1 per class from Light at 0.1 to
 * SuperHeavy at 0.4.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Models;


namespace Assets.Scripts.System.Models.Weapons
{
    public class WeaponWeightData
    {
        #region Attributes
        #region Private
        private readonly Dictionary<WeaponWeight, float> _speedModifiers = new Dictionary<WeaponWeight, float>
        {
            {WeaponWeight.Light, .1f},
            {WeaponWeight.Medium, .2f},
            {WeaponWeight.Heavy, .3f},
            {WeaponWeight.SuperHeavy, .4f},
        };
        #endregion
        #endregion

        #region Methods
        #region Public
        /// <summary>
        /// A weight missing from the table makes the Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public float GetSpeedModifier(WeaponWeight weight)
        {
            return _speedModifiers[weight];
        }
        #endregion
        #endregion
    }
}
