using System;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Consumables
{
    /// <summary>
    /// A consumable the player fires in a level; it charges with points and stays locked while
    /// active.
    /// </summary>
    public interface IConsumable : IFeature
    {
        bool CanActivate { get; set; }

        bool IsActive { get; }

        float ActivationTime { get; }

        float CurrentPoints { get; set; }

        int PointsToIncrease { get; set; }

        Type ConfigType { get; }

        void Configure(FeatureConfig config);

        void Activate();

        void Deactivate();

        string GetName();

        string GetDescription();
    }
}
