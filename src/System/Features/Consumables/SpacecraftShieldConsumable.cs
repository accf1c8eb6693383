/*
 * Sets up the shield consumable: the base gets 5 and the same colour the hit-shield perk uses, and
 * the rarity is Common.
 */
using Assets.Scripts.System.Features.Consumables.Generic;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables
{
    /// <summary>
    /// Shields the player for 5 seconds.
    /// </summary>
    public class SpacecraftShieldConsumable : ShieldConsumableBase
    {
        public SpacecraftShieldConsumable() : base(5, new Color32(120, 200, 255, 255))
        {
            Rarity = FeatureRarity.Common;
        }
    }
}
