/*
 * Sets only the backgrounds folder; every other scenery loader returns an empty list.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class AsteroidFieldScenery : Scenery
    {
        public AsteroidFieldScenery() : base()
        {
            BackgroundsPath = "Sceneries/AsteroidField/Backgrounds/";
        }
    }
}
