/*
 * Holds the state every feature shares and raises property-change notifications for ActiveCount
 * and IsActive, so observers can follow them. A controller calls Configure first, and subclasses
 * then use Config in Activate and Deactivate; Deactivate here only clears the active flag. Names
 * and descriptions come from resources keyed on the feature, and the CallAfter helpers defer work
 * through the coroutine runner.
 */
using System;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.IOToolkit.Resources;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Resources;

namespace Assets.Scripts.System.Features
{
    /// <summary>
    /// State shared by perks and consumables: Id, rarity, stacked count, the active flag and the
    /// config of type T that Configure hands over.
    /// </summary>
    public abstract class GenericFeatureBase<T> : ObservableObject, IFeature where T : FeatureConfig
    {
        public const string ActiveCountPropertyName = "ActiveCount";
        public const string IsActivePropertyName = "IsActive";

        private int _activeCount;
        private bool _isActive;

        public string Id { get; protected set; }

        public FeatureRarity Rarity { get; set; }

        public int ActiveCount
        {
            get { return _activeCount; }
            set
            {
                // Setting the same count again raises no notification.
                if (_activeCount == value) return;
                _activeCount = value;
                RaisePropertyChanged(ActiveCountPropertyName);
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            protected set
            {
                if (_isActive == value) return;
                _isActive = value;
                RaisePropertyChanged(IsActivePropertyName);
            }
        }

        protected T Config { get; private set; }

        /// <summary>
        /// Controllers hand every config to the features whose ConfigType matches it.
        /// </summary>
        public virtual Type ConfigType
        {
            get { return typeof(T); }
        }

        public virtual void Configure(FeatureConfig o)
        {
            // A config of another type leaves Config null instead of throwing, so only configs
            // matching ConfigType give subclasses a usable Config.
            Config = o as T;
        }

        public abstract void Activate();

        public virtual void Deactivate()
        {
            IsActive = false;
        }

        public string GetName()
        {
            return ResourceHelper.GetName(this);
        }

        public string GetDescription()
        {
            // The key is the Id with "Description" appended, e.g. an Id of Cloak reads
            // CloakDescription.
            return ResourceManager.GetString(Id + "Description");
        }

        protected void CallAfter(Action action, float seconds)
        {
            Coroutiner.CallAfter(action, seconds);
        }

        protected void CallAfter<TArg>(Action<TArg> action, float seconds, TArg arg)
        {
            // The argument is captured when CallAfter is called, so the deferred call receives
            // that value even if the caller's variable changes later.
            Coroutiner.CallAfter(() => action(arg), seconds);
        }
    }
}
