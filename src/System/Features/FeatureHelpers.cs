using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.System.Features
{
    public static class FeatureHelpers
    {
        /// <summary>
        /// A detached copy of the feature's Id, rarity and count, for lists that show or change
        /// counts without touching the real feature.
        /// </summary>
        public static IFeature AsDummy(IFeature feature)
        {
            return new DummyFeature
            {
                Id = feature.Id,
                Rarity = feature.Rarity,
                ActiveCount = feature.ActiveCount
            };
        }

        private class DummyFeature : ObservableObject, IFeature
        {
            private int _activeCount;

            public string Id { get; set; }

            public FeatureRarity Rarity { get; set; }

            public int ActiveCount
            {
                get { return _activeCount; }
                set
                {
                    if (_activeCount == value) return;
                    _activeCount = value;
                    RaisePropertyChanged("ActiveCount");
                }
            }
        }
    }
}
