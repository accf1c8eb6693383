/*
 * Scenery with its own background and component folders, two to three components on screen, and no
 * front layers.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class DeepSpaceScenery : Scenery
    {
        public DeepSpaceScenery() : base()
        {
            MaxComponentsOnScreen = 3;
            MinComponentsOnScreen = 2;
            BackgroundsPath = "Sceneries/DeepSpace/Backgrounds/";
            ComponentsPath = "Sceneries/DeepSpace/Components/";
        }
    }
}
