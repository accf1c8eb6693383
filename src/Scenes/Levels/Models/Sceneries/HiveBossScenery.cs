/*
 * Reuses the deep space backgrounds and components, adds its own front backgrounds, and allows
 * exactly one component on screen.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class HiveBossScenery : Scenery
    {
        public HiveBossScenery() : base()
        {
            MaxComponentsOnScreen = 1;
            MinComponentsOnScreen = 1;
            BackgroundsPath = "Sceneries/DeepSpace/Backgrounds/";
            ComponentsPath = "Sceneries/DeepSpace/Components/";
            FrontBackgroundsPath = "Sceneries/HiveBoss/FrontBackgrounds/";
        }
    }
}
