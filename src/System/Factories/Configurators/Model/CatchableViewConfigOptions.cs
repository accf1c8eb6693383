/*
 * Options for catchable views. They carry only the CatchableType that the view is configured with.
 */
using Assets.Scripts.Scenes.Endless;

namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class CatchableViewConfigOptions : GameObjectConfigurationOptions
    {
        public CatchableViewConfigOptions()
        {
        }

        public CatchableType Type { get; set; }
    }
}
