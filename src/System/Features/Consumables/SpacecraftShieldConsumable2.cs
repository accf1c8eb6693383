using Assets.Scripts.System.Features.Consumables.Generic;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables
{
    /// <summary>
    /// The stronger shield: 8 seconds and a wider radius. It shares the first shield's sprite.
    /// </summary>
    public class SpacecraftShieldConsumable2 : ShieldConsumableBase
    {
        public SpacecraftShieldConsumable2() : base(8, new Color32(255, 200, 80, 255), true, .6f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
