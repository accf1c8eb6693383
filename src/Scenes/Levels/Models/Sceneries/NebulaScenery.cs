/*
 * Scenery with background and component folders but zero components on screen in both bounds;
 * front layers unset.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class NebulaScenery: Scenery
    {
        public NebulaScenery(): base()
        {
            MaxComponentsOnScreen = 0;
            MinComponentsOnScreen = 0;
            BackgroundsPath = "Sceneries/Nebula/Backgrounds/";
            ComponentsPath = "Sceneries/Nebula/Components/";
        }
    }
}
