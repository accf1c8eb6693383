/*
 * Empty root of every options type. Creators read these options from param.Param.
 */
namespace Assets.Scripts.System.Factories.Configurators.Model
{
    public class GameObjectConfigurationOptions
    {
        public GameObjectConfigurationOptions()
        {
        }
    }
}
