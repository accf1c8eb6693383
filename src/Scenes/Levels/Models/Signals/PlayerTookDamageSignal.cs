/*
 * Applies damage to the player's spacecraft. The incoming damage is scaled by the options'
 * glass-cannon multiplier and subtracted unless the craft is invincible, and the hit is logged. If
 * health then stands at or below zero, the craft is clamped to zero, destroyed, and a player-death
 * signal follows.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class PlayerTookDamageSignal : IoSignal<DamageInfo>
    {

        [Inject]
        public PlayerDiedSignal PlayerDiedSignal { get; set; }

        [Inject]
        public DestroySpacecraftSignal DestroySpacecraftSignal { get; set; }

        public PlayerTookDamageSignal()
        {
        }

        protected override void DoDispatch(DamageInfo damageInfo)
        {
            float damage = damageInfo.Damage;
            damage *= MetricsController.Instance.Metrics.OptionsData.GlassCannonMultiplier;
            Spacecraft spacecraft = damageInfo.Target;

            if(!spacecraft.IsInvincible)
            {
                spacecraft.Health -= damage;
                damageInfo.Killed = spacecraft.Health <= 0;
                Log.Instance.ReportDamage(damageInfo, true);
            }

            // This check runs even for an invincible craft, so a craft already at zero health
            // still triggers destruction and death on any hit.
            if (spacecraft.Health <= 0)
            {
                // Health is clamped before dispatch, so listeners read 0 rather than a negative
                // value.
                spacecraft.Health = 0;
                DestroySpacecraftSignal.Dispatch(spacecraft);
                PlayerDiedSignal.Dispatch();
            }
        }
    }
}
