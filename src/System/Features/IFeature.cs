using System.ComponentModel;

namespace Assets.Scripts.System.Features
{
    /// <summary>
    /// A perk or a consumable: named by its Id, counted by ActiveCount.
    /// </summary>
    public interface IFeature : INotifyPropertyChanged
    {
        string Id { get; }

        int ActiveCount { get; set; }

        FeatureRarity Rarity { get; }
    }
}
