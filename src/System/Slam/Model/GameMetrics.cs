/*
 * Each counter setter returns early on an equal value; otherwise it stores the value and raises a
 * change notification carrying the matching name constant, so listeners hear only real changes.
 * Levels, by contrast, is a plain auto-property that raises nothing when it is assigned.
 */
using System;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.Components.Ui.Model.Graphs;
using Assets.Scripts.System.Models.Levels;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Slam.Model
{
    /// <summary>
    /// Game-wide counts: sessions opened, runs, runs completed and time played; Levels holds the
    /// current run's level map, which is not saved.
    /// </summary>
    public class GameMetrics : ObservableObject
    {
        /// <summary>
        /// These strings are passed to RaisePropertyChanged as the changed property's name, and
        /// listeners can compare notifications against these constants.
        /// </summary>
        public const string OpeningsPropertyName = "Openings";
        public const string RunsPropertyName = "Runs";
        public const string RunsFullyCompletedPropertyName = "RunsFullyCompleted";
        public const string TimeInGamePropertyName = "TimeInGame";

        private int _openings;
        private int _runs;
        private float _runsFullyCompleted;
        private TimeSpan _timeInGame;

        public int Openings
        {
            get { return _openings; }
            set
            {
                if (_openings == value) return;
                _openings = value;
                RaisePropertyChanged(OpeningsPropertyName);
            }
        }

        public int Runs
        {
            get { return _runs; }
            set
            {
                if (_runs == value) return;
                _runs = value;
                RaisePropertyChanged(RunsPropertyName);
            }
        }

        public float RunsFullyCompleted
        {
            get { return _runsFullyCompleted; }
            set
            {
                // The float comparison is exact, so any difference, however small, counts as a
                // change and notifies.
                if (_runsFullyCompleted == value) return;
                _runsFullyCompleted = value;
                RaisePropertyChanged(RunsFullyCompletedPropertyName);
            }
        }

        public TimeSpan TimeInGame
        {
            get { return _timeInGame; }
            set
            {
                // TimeSpan equality compares ticks, so a value that differs by a single tick still
                // notifies.
                if (_timeInGame == value) return;
                _timeInGame = value;
                RaisePropertyChanged(TimeInGamePropertyName);
            }
        }

        [JsonIgnore]
        public Graph<LevelDetails> Levels { get; set; }
    }
}
