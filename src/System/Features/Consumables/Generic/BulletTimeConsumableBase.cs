/*
 * Adds a player speed boost on top of the time-scale consumable base. The boost is applied after
 * the base activation and removed before the base deactivation.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Features.Perks;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class BulletTimeConsumableBase : TimeScaleAndSpacecraftConsumableBase
    {
        private readonly float _speedMultiplier;

        protected BulletTimeConsumableBase(float duration, float timeScaleMultiplier, float speedMultiplier) : base(duration, timeScaleMultiplier)
        {
            _speedMultiplier = speedMultiplier;
        }

        public override void Activate()
        {
            // When CanIncreaseStats is false, nothing happens: neither the base activation nor the
            // speed increase runs.
            if (!CanIncreaseStats) return;
            base.Activate();
            
            // Player's speed multiplier
            PerkHelpers.IncreaseSpeed(Config.Spacecraft, _speedMultiplier);
        }

        public override void Deactivate()
        {
            // Speed is lowered only when IsActive is true, keeping each decrease paired with an
            // earlier increase.
            if (IsActive)
            {
                // Player's speed multiplier
                PerkHelpers.DecreaseSpeed(Config.Spacecraft, _speedMultiplier);
            }

            base.Deactivate();
        }
    }
}
