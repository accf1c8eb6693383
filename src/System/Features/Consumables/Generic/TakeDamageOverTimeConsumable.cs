/*
 * Attaches a DamageOverTimeView to every current enemy that has a view, so each loses part of its
 * initial health every period for the total time. A boss and its parts split one boss-sized amount
 * between them. Deactivate is scheduled after the total time.
 */
using System.Linq;
using Assets.Scripts.Scenes.Levels.Common;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.System.Services;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
  public class TakeDamageOverTimeConsumable : DisableWhileActiveConsumable<FeatureConfig>
  {
    private readonly float _damagePercentagePerTick;
    private readonly float _period;
    private readonly float _totalTime;

    protected TakeDamageOverTimeConsumable(float totalDamagePercentage, float period, float totalTime)
    {
      // The fraction of health lost per tick is the total fraction times period over total time.
      // For 0.5 over 5 with a period of 1, that is 0.1 per tick, and five ticks reach 0.5.
      _damagePercentagePerTick = (totalDamagePercentage * period) / totalTime;
      _period = period;
      _totalTime = totalTime;
    }

    [Inject]
    public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

    [Inject]
    public SpacecraftMapper SpacecraftMapper { get; set; }

    public override void Activate()
    {
      base.Activate();
      var spacecrafts = WaveControllerProxy.Proxy.GetCurrentSpacecrafts();
      // Counts the boss and its parts together; zero skips the boss handling below.
      var bossPartsCount =
        spacecrafts.Count(x => x.Type == SpacecraftType.Boss || x.Type == SpacecraftType.BossPart);
      var boss = spacecrafts.FirstOrDefault(x => x.Type == SpacecraftType.Boss);
      foreach (var spacecraft in spacecrafts)
      {
        // Spacecraft with no view entry, or whose view Unity has destroyed, receive no damage.
        if (!SpacecraftMapper.Views.ContainsKey(spacecraft))
        {
          continue;
        }

        if (!SpacecraftMapper.Views.TryGetValue(spacecraft, out var view)) continue;
        if (!view) continue;
        var damageOverTimeView = view.gameObject.AddComponent<DamageOverTimeView>();
        damageOverTimeView.Period = _period;
        damageOverTimeView.Lifetime = _totalTime;

        // The default per-tick damage comes from the spacecraft's own initial health.
        damageOverTimeView.DamagePerTick = _damagePercentagePerTick * spacecraft.InitialHealth.Value;

        // With a boss of 1000 health, 3 parts and a fraction of 0.1, the count is 4, so each part
        // and the boss get 25 per tick, 100 in total, which is the boss's usual share. Without a
        // boss, each part's own amount is divided by the count.
        if (bossPartsCount != 0)
        {
          if (spacecraft.Type == SpacecraftType.BossPart)
          {
            if (boss != null)
            {
              damageOverTimeView.DamagePerTick =
                1f / bossPartsCount * (_damagePercentagePerTick * boss.InitialHealth.Value);
            }
            else
            {
              damageOverTimeView.DamagePerTick *= 1f / bossPartsCount;
            }
          }
          else if (spacecraft.Type == SpacecraftType.Boss)
          {
            damageOverTimeView.DamagePerTick *= 1f / bossPartsCount;
          }
        }

        damageOverTimeView.SpacecraftView = view;
        damageOverTimeView.Creator = GetType().Name;
      }

      // Deactivate runs after _totalTime, with no time-scale factor.
      CallAfter(Deactivate, _totalTime);
    }
  }
}
