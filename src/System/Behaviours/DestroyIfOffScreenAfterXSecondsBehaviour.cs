using System;
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.System.Analytics;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    /// <summary>
    /// Kills a ship that has stayed fully off screen for SecondsUntilKill seconds in a row. Bosses
    /// are exempt.
    /// </summary>
    public class DestroyIfOffScreenAfterXSecondsBehaviour : ViewBase
    {
        private float _startTime = -1;
        private Vector3 _lastPosition;
        public float SecondsUntilKill = 15;

        private void Update()
        {
            // just in case the ship was attacking off screen and now has movde onto the screen and ready to kill the player
            if (GameObjectHelpers.HasOnePointOnScreen(gameObject))
            {
                // -1 marks "currently visible"; the countdown restarts the next time the ship
                // leaves the screen.
                _startTime = -1;
                return;
            }
            
            if (_startTime == -1)
                _startTime = Time.time;
            if (_startTime + SecondsUntilKill > Time.time)
                return;

            var spacecraft = GetComponent<Scenes.Levels.Views.SpacecraftView>().Spacecraft;
            
            // bosses have to go offscreen since the player has no control over what
            // they do
            if (spacecraft.Type == SpacecraftType.Boss ||
                spacecraft.Type == SpacecraftType.BossPart)
            {
                // A very large value keeps a boss from ever reaching this check again.
                SecondsUntilKill = 1000000f;
                return;
            }

            // Do serialization, achievements, and waveComplete checks before Die
            var damageSignal = InjectionProxyContainer.CurrentContainer.GetInstance<Scenes.Levels.Models.Signals.EnemyTookDamageSignal>();
            var modDamageInfo = new DamageInfo();
            modDamageInfo.Target = spacecraft;
            // Sends damage equal to the full health so the normal death path runs.
            modDamageInfo.Damage = spacecraft.Health; // enough to destroy a ship
            modDamageInfo.FrameworkSource = "DestroyIfOffScreenAfterXSecondsBehaviour";
            damageSignal.Dispatch(modDamageInfo);
            // Set so that the kill is dispatched only once.
            SecondsUntilKill = 1000000f;

            var ws = InjectionProxyContainer.CurrentContainer.GetInstance<WaveController>();
            var metrics = InjectionProxyContainer.CurrentContainer.GetInstance<MetricsController>();
            var analytics = InjectionProxyContainer.CurrentContainer.GetInstance<IAnalyticsService>();

            // The formation is set for the previous wave, read, and then cleared with -1, so the
            // value is only used for this report.
            var currWave = ws.CurrentWave - 1;
            metrics.Metrics.FormationMetrics.FormationKilledPlayer(currWave);
            var formation = metrics.Metrics.FormationMetrics.FormationThatKilledPlayer;
            metrics.Metrics.FormationMetrics.FormationKilledPlayer(-1);

            if (formation != null) analytics.ReportWaveQuit(null, string.Format("Hammer2:{0}--{1}", formation.GetType().Name, spacecraft.Name));
        }
    }
}
