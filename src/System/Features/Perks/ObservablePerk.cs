/*
 * Connects a perk to a source object's property-change events. Configure takes Source and Target
 * from the config, and Activate subscribes. Each change is passed as a property name to the
 * subclass's SourceChanged until Deactivate unsubscribes or IgnoreFurtherUpdates is set. Configure
 * must run before Activate, since Activate uses Source.
 */
using System.ComponentModel;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks
{
    public abstract class ObservablePerk<S, T, Q> : PerkBase<Q>, IObservablePerk
        where S : ObservableObject
        where T : class
        where Q : ObservableFeatureConfig
    {
        protected bool IgnoreFurtherUpdates { get; set; }

        protected S Source;
        protected T Target;

        protected ObservablePerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration) : base(perkAvailabilityConfiguration)
        {
            Id = GetType().Name;
        }

        public override void Configure(FeatureConfig o)
        {
            base.Configure(o);

            // A source that is already set means the perk is being reconfigured; unsubscribing
            // first stops the old source from calling in.
            if (Source != null)
            {
                Deactivate();
            }

            // The as casts leave Source or Target null when the config holds another type.
            Source = Config.Source as S;
            Target = Config.Target as T;
        }

        public override void Activate()
        {
            IsActive = IgnoreFurtherUpdates = false;

            // Removing the handler before adding it leaves exactly one handler even when Activate
            // is called again.
            Source.PropertyChanged -= _source_PropertyChanged;
            Source.PropertyChanged += _source_PropertyChanged;
        }

        public override void Deactivate()
        {
            Source.PropertyChanged -= _source_PropertyChanged;
            IsActive = false;
        }

        private void _source_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IgnoreFurtherUpdates)
            {
                return;
            }

            SourceChanged(e.PropertyName);
        }

        protected abstract void SourceChanged(string propertyName);
    }
}
