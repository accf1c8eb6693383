using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories.Objects.Bosses;
using Newtonsoft.Json;

namespace Assets.Scripts.System.Models.Bosses
{
    /// <summary>
    /// The Space Winner boss: chains (worms) of parts. Once ConfigureHealth has run, the boss's
    /// health is the sum of the health its parts have left, and OnPartDestroyed is raised when a
    /// part of one of its chains first drops to 0 health.
    /// </summary>
    public class SpaceWinner : Spacecraft.Spacecraft
    {
        private readonly List<SpaceWinnerPart> _parts = new List<SpaceWinnerPart>();
        private readonly HashSet<SpaceWinnerPart> _destroyedParts = new HashSet<SpaceWinnerPart>();

        public SpaceWinner()
        {
            Worms = new List<SpaceWinnerWorm>();
        }

        public event Action<SpaceWinner, SpaceWinnerPart> OnPartDestroyed;

        [JsonIgnore]
        public List<SpaceWinnerWorm> Worms { get; private set; }

        [JsonIgnore]
        public SpaceWinnerConfig WinnerConfig { get; set; }

        /// <summary>
        /// Follows the health of every part now in the worms.
        /// </summary>
        public void ConfigureHealth()
        {
            foreach (var part in _parts)
            {
                part.PropertyChanged -= Part_PropertyChanged;
            }
            _parts.Clear();
            _destroyedParts.Clear();

            _parts.AddRange(Worms.SelectMany(w => w));
            foreach (var part in _parts)
            {
                part.PropertyChanged += Part_PropertyChanged;
            }

            SpacecraftHelpers.SetHealth(this, SumOfPartsHealth());
        }

        private float SumOfPartsHealth()
        {
            return _parts.Sum(p => Math.Max(0f, p.Health));
        }

        private void Part_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != HealthPropertyName) return;

            Health = SumOfPartsHealth();

            var part = (SpaceWinnerPart)sender;
            // A part of a chain that the boss no longer holds goes with its chain, unreported.
            if (part.Health > 0 || !Worms.Contains(part.Parent) || !_destroyedParts.Add(part)) return;

            var handler = OnPartDestroyed;
            if (handler != null) handler(this, part);
        }
    }
}
