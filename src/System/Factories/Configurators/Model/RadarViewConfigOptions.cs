/*
 * Options for a radar view. They carry the Radar model that the view is configured with.
 */
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class RadarViewConfigOptions : GameObjectConfigurationOptions
    {
        public RadarViewConfigOptions()
        {
        }

        public Radar Radar { get; set; }
    }
}
