/*
 * Applies damage to a target: scales it by the glass cannon option, subtracts it from health
 * unless the target is invincible, then records and logs whether it killed. At or below zero
 * health, a craft the wave controller still counts alive is destroyed through
 * DestroySpacecraftSignal and reported with dealthByPlayer.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Slam;

namespace Assets.Scripts.Scenes.Levels.Models.Signals
{
    public class EnemyTookDamageSignal : IoSignal<DamageInfo, bool>
    {
        [Inject]
        public DestroySpacecraftSignal DestroySpacecraftSignal { get; set; }

        [Inject]
        public InjectionProxy<WaveController> WaveController { get; set; }

        protected override void DoDispatch(DamageInfo damageInfo, bool dealthByPlayer)
        {
            var targetSpacecraft = damageInfo.Target;
            var damage = damageInfo.Damage;

            // Damage 20 with multiplier 1.5 removes 30 health.
            damage *= MetricsController.Instance.Metrics.OptionsData.GlassCannonMultiplier;

            if (!targetSpacecraft.IsInvincible)
            {
                targetSpacecraft.Health -= damage;
                damageInfo.Killed = (targetSpacecraft.Health <= 0) ? true : false;
                Log.Instance.ReportDamage(damageInfo, false);
            }
            // This runs for invincible targets too.
            if ((targetSpacecraft.Health <= 0) && WaveController.Proxy.SpacecraftIsAlive(targetSpacecraft))
            {
                DestroySpacecraftSignal.Dispatch(targetSpacecraft);
                WaveController.Proxy.SpacecraftDestroyed(targetSpacecraft, dealthByPlayer);
            }
        }
    }
}
