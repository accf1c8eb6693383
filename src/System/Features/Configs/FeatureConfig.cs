/*
 * Defines the configuration objects handed to features: an empty base, a pairing of a spacecraft
 * model with its GameObject, and source/target pairs for observable features.
 */
using Assets.Scripts.System.Models.Spacecraft;
using UnityEngine;

namespace Assets.Scripts.System.Features.Configs
{
    /// <summary>
    /// Carries no data; it serves as the common base type, for example in the consumables' where T
    /// : FeatureConfig constraint.
    /// </summary>
    public class FeatureConfig
    {
    }

    public class SpacecraftFeatureConfig : FeatureConfig
    {
        public Spacecraft Spacecraft { get; }
        public GameObject GameObject { get; }
        
        public SpacecraftFeatureConfig(Spacecraft spacecraft, GameObject gameObject)
        {
            Spacecraft = spacecraft;
            GameObject = gameObject;
        }
    }


    public class ObservableFeatureConfig:FeatureConfig
    {
        public object Source { get; set; }
        public object Target { get; set; }
    }
    
    public class SpacecraftObservableFeatureConfig:ObservableFeatureConfig
    {
        public SpacecraftObservableFeatureConfig(Spacecraft c)
        {
            // The same spacecraft is both source and target.
            Source = c;
            Target = c;
        }
    }

    public class PlayerControllerObservableFeatureConfig : ObservableFeatureConfig
    {
        public PlayerControllerObservableFeatureConfig(Controllers.PlayerController c, GameObject spacecraft)
        {
            // Source is the controller, while Target is the spacecraft GameObject passed in
            // alongside it.
            Source = c;
            Target = spacecraft;
        }
    }
}
