/*
 * Carries the Spacecraft model that the spacecraft configurators assign to the spawned object's
 * SpacecraftView.
 */
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class SpacecraftViewConfigOptions : GameObjectConfigurationOptions
    {
        public SpacecraftViewConfigOptions()
        {

        }

        public Spacecraft Spacecraft { get; set; }
    }
}
