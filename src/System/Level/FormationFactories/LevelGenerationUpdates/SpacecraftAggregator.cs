using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.LevelGenerationUpdates
{
    /// <summary>
    /// Keeps the health of one aggregate spacecraft equal to the summed health of the spacecrafts
    /// added to it, following their health changes, so "is the aggregate alive" means "is any of
    /// them alive".
    /// </summary>
    public class SpacecraftAggregator<T, U>
        where T : Spacecraft
        where U : Spacecraft
    {
        private readonly T _aggregate;
        private readonly List<U> _parts = new List<U>();

        public SpacecraftAggregator(T aggregate)
        {
            _aggregate = aggregate;
            Update();
        }

        public void Add(U part)
        {
            _parts.Add(part);
            var observable = part as INotifyPropertyChanged;
            if (observable != null)
            {
                observable.PropertyChanged += OnPartChanged;
            }

            Update();
        }

        private void OnPartChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == null || e.PropertyName == "Health")
            {
                Update();
            }
        }

        private void Update()
        {
            // Dead parts add nothing, so an overkilled part does not hide a living one.
            _aggregate.Health = _parts.Sum(p => p.Health > 0 ? p.Health : 0f);
        }
    }
}
