/*
 * Declares one call per reported event. These cover session start and end and errors, and a
 * finished level or run with its MetricDatabase and end reason. They also cover a perk list with
 * the selected perk, the controller and interface in use, and quitting a wave with its formation.
 * Missions and Cartdridge use complete the set.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Analytics
{
    /// <summary>
    /// Reports sessions, levels, runs and choices to the analytics service.
    /// </summary>
    public interface IAnalyticsService
    {
        void SessionStart(int sessionNr, string build);

        void SessionEnd();

        void ReportError(string content);

        void ReportLevel(MetricDatabase levelMetrics);

        void ReportRun(MetricDatabase runMetrics, RunEndedReason reason);

        void ReportPerks(IEnumerable<IPerk> perks, IPerk selectedPerk);

        void ReportController(string controllerName, string interfaceUsed);

        void ReportWaveQuit(Spacecraft playerSpacecraft, string formation);

        void ReportMissionComplete(IMission mission);

        void ReportMissions(IMission[] missions);

        void ReportCartdridgesUsage(Cartdridge cartdridge, int count);

        void ReportCartdridges(Cartdridge[] cartdridges);
    }
}
