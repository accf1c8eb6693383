/*
 * Scenery with background and component folders, one to three components on screen, and no front
 * layers.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class CemeteryScenery : Scenery
    {
        public CemeteryScenery() : base()
        {
            MaxComponentsOnScreen = 3;
            MinComponentsOnScreen = 1;
            BackgroundsPath = "Sceneries/Cemetery/Backgrounds/";
            ComponentsPath = "Sceneries/Cemetery/Components/";
        }
    }
}
