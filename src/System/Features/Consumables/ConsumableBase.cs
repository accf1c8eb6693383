/*
 * Consumables add rarity, activation state, an activation time and a points counter on top of the
 * generic feature base. Changes to CanActivate and CurrentPoints raise property-change
 * notifications under the names below, so observers can react.
 */
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Consumables
{
    public abstract class ConsumableBase<T> : GenericFeatureBase<T>, IConsumable where T : FeatureConfig
    {
        public const string CanActivatePropertyName = "CanActivate";
        /// <summary>
        /// This is the name raised when CurrentPoints changes.
        /// </summary>
        public const string CurrentKillCountPropertyName = "CurrentPoints";

        private bool _canActivate;
        private float _currentPoints;
        private int _pointsToIncrease = 100;

        /// <summary>
        /// Id is the runtime type name, so each concrete subclass gets its own Id. Setting
        /// CanActivate through the property moves it from false to true, which raises a
        /// notification during construction.
        /// </summary>
        protected ConsumableBase()
        {
            ActivationTime = 0;
            Id = GetType().Name;
            CanActivate = true;
        }

        public FeatureRarity Rarity { get; set; }

        public bool CanActivate
        {
            get => _canActivate;
            set
            {
                // Equal values return early, so notifications fire only on real changes.
                if (_canActivate == value) return;
                _canActivate = value;
                RaisePropertyChanged(CanActivatePropertyName);
            }
        }

        public float ActivationTime { get; set; }

        public float CurrentPoints
        {
            get => _currentPoints;
            set
            {
                // Exact float comparison: any different value, however small the difference,
                // raises a notification.
                if (_currentPoints == value) return;
                _currentPoints = value;
                RaisePropertyChanged(CurrentKillCountPropertyName);
            }
        }

        public int PointsToIncrease
        {
            get => _pointsToIncrease;
            set
            {
                // Unlike the other setters, this one raises no notification.
                if (_pointsToIncrease == value) return;
                _pointsToIncrease = value;
            }
        }
    }
}
