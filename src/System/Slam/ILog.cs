/*
 * Defines every report the game sends for its metrics. These cover errors, player and spacecraft
 * lifecycles, level, run and session boundaries, choices at perks, merchants and ship selection,
 * damage, achievements, unlocks, consumables, formations, controllers, missions and Cartdridge
 * use. Every member returns void, so reporting gives nothing back to the caller.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Features.Consumables;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Level;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Slam.Milestones;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam
{
    /// <summary>
    /// Everything the game reports for its metrics; Log.Instance is where the game reports it.
    /// </summary>
    public interface ILog
    {
        void ReportError(string content);
        void PlayerSpawn(Spacecraft player);
        void PlayerDied(Spacecraft player, int waveIndex);
        void PlayerQuit(Spacecraft playerSpacecraft, int waveId);
        void SpacecraftDestroyed(Spacecraft spacecraft);
        void SpacecraftSpawn(Spacecraft spacecraft);
        void LevelStart(LevelDetails lvl);
        void LevelEnd(LevelDetails lvl);
        void RunStart(Graph<LevelDetails> graph);
        void RunEnd(RunEndedReason reason);
        /// <summary>
        /// Selection reports pass both what was offered and what was picked, so a choice can be set
        /// against its alternatives.
        /// </summary>
        void PerkSelected(IEnumerable<IPerk> perks, IPerk selectedPerk);
        void MerchantSelected(IEnumerable<Weapon> availableWeapons, IEnumerable<Weapon> selectedWeapons);
        void SpacecraftSelected(IEnumerable<Spacecraft> availablespacecrafts, IEnumerable<Spacecraft> selectedSpacecrafts);
        void WeaponDealsDamage(Weapon w, bool isPlayer);
        void AchievementCompleted(IMilestone achievement);
        void StartSession(int sessionNr);
        void EndSession();
        void SpacecraftUnlocked(string name);
        void ConsumableUsed(IConsumable consumable);
        void ConsumableUnlocked(IConsumable consumable);
        void LogFormations(List<IFormationFactory> formations);
        void ControllerConnected(string controllerName, string interfaceUsed);
        /// <summary>
        /// Missions and Cartdridge items are passed as params arrays, so one report may name one,
        /// many or none. A flag tells completion or use, and the Cartdridge report also carries a
        /// count.
        /// </summary>
        void ReportMissions(bool completed, params IMission[] missions);
        void ReportCartdridge(bool used, int count, params Cartdridge[] cartdridges);
        void ReportDamage(DamageInfo info, bool forPlayer);
        void ReportWave(int wave);
    }
}
