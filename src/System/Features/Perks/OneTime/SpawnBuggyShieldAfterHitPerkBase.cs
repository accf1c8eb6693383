/*
 * Keeps the hit-shield behaviour of its base and changes only the options used when the shield
 * spawns: a smaller radius, animation off and another colour. A new options object is built on
 * every read, so a caller changing it doesn't affect later shields.
 */
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// The glitching variant of the hit shield: a small, unanimated shield.
    /// </summary>
    public abstract class SpawnBuggyShieldAfterHitPerkBase : SpawnShieldAfterHitPerkBase
    {
        protected SpawnBuggyShieldAfterHitPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float baseProbability, float shieldTime)
            : base(perkAvailabilityConfiguration, baseProbability, shieldTime)
        {
        }

        protected override ShieldViewConfigOptions ShieldOptions
        {
            get
            {
                return new ShieldViewConfigOptions
                {
                    Radius = .35f,
                    AnimateShield = false,
                    AnimationTime = 500,
                    ShieldColor = new Color32(120, 255, 120, 255)
                };
            }
        }
    }
}
