// Stand-in for the outside analytics service (no analytics client is served here): every event it
// is given is written to the log, and nothing is sent anywhere. It sits in the game assembly
// because the interface it implements names the game's own types.
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;
using UnityEngine;

namespace Assets.Scripts.System.Analytics
{
    /// <summary>
    /// Each method turns its arguments into strings and hands them to Report; except in ReportRun,
    /// models are reduced to names, totals or counts rather than logged whole.
    /// </summary>
    public class LoggingAnalyticsService : IAnalyticsService
    {
        /// <summary>
        /// Joins the values with ", " after a prefix and writes null values as "null". E.g.
        /// Report("SessionStart", 3, "x") logs "[Analytics] SessionStart: 3, x"; with no values,
        /// nothing follows the colon.
        /// </summary>
        private static void Report(string name, params object[] values)
        {
            Debug.Log("[Analytics] " + name + ": " + string.Join(", ", values.Select(v => v == null ? "null" : v.ToString()).ToArray()));
        }

        public void SessionStart(int sessionNr, string build)
        {
            Report("SessionStart", sessionNr, build);
        }

        public void SessionEnd()
        {
            Report("SessionEnd");
        }

        public void ReportError(string content)
        {
            Report("Error", content);
        }

        public void ReportLevel(MetricDatabase levelMetrics)
        {
            var player = levelMetrics.PlayerMetrics;
            // Adds up the completed level counts and formats both kill tables.
            Report("Level", "completed " + levelMetrics.LevelMetrics.CompletedLevels.Values.Sum(), "kills " + Count(player.KillTable),
                   "boss kills " + Count(player.BossKillTable));
        }

        private static string Count(IDictionary<string, int> table)
        {
            // Writes the total first, then each key and count in brackets in enumeration order.
            // E.g. {a: 2, b: 3} gives "5 (a 2 b 3)", and an empty table gives just "0".
            return table.Values.Sum() + (table.Count == 0 ? "" : " (" + string.Join(" ", table.Select(t => t.Key + " " + t.Value).ToArray()) + ")");
        }

        public void ReportRun(MetricDatabase runMetrics, RunEndedReason reason)
        {
            // Relies on the ToString of MetricDatabase and RunEndedReason.
            Report("Run", runMetrics, reason);
        }

        public void ReportPerks(IEnumerable<IPerk> perks, IPerk selectedPerk)
        {
            // Logs perks by type name joined with "|"; a null selection logs "null".
            Report("Perks", string.Join("|", perks.Select(p => p.GetType().Name).ToArray()), selectedPerk == null ? null : selectedPerk.GetType().Name);
        }

        public void ReportController(string controllerName, string interfaceUsed)
        {
            Report("Controller", controllerName, interfaceUsed);
        }

        public void ReportWaveQuit(Spacecraft playerSpacecraft, string formation)
        {
            Report("WaveQuit", playerSpacecraft == null ? null : playerSpacecraft.Name, formation);
        }

        public void ReportMissionComplete(IMission mission)
        {
            // Only the mission's type name is logged; a null mission throws.
            Report("MissionComplete", mission.GetType().Name);
        }

        public void ReportMissions(IMission[] missions)
        {
            Report("Missions", string.Join("|", missions.Select(m => m.GetType().Name).ToArray()));
        }

        public void ReportCartdridgesUsage(Cartdridge cartdridge, int count)
        {
            Report("CartdridgeUsage", cartdridge.GetType().Name, count);
        }

        public void ReportCartdridges(Cartdridge[] cartdridges)
        {
            // Only the array length is logged.
            Report("Cartdridges", cartdridges.Length);
        }
    }
}
