/*
 * Black hole consumable whose black hole is spawned with the player's GameObject as parent.
 */
using Assets.Scripts.System.Features.Configs;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class PlayerAsBlackHoleConsumableBase : BlackHoleConsumableBase
    {
        protected PlayerAsBlackHoleConsumableBase(float activationTime, float coreTotalDamage) : base(activationTime,
            coreTotalDamage)
        {
        }

        public override void Configure(FeatureConfig o)
        {
            base.Configure(o);
            // Set after base.Configure, so Config already holds the player's config.
            Parent = Config.GameObject;
        }
    }
}
