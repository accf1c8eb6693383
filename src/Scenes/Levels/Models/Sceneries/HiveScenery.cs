/*
 * Like the hive boss scenery: deep space backgrounds and components, exactly one component on
 * screen, with its own front background folder.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class HiveScenery : Scenery
    {
        public HiveScenery() : base()
        {
            MaxComponentsOnScreen = 1;
            MinComponentsOnScreen = 1;
            BackgroundsPath = "Sceneries/DeepSpace/Backgrounds/";
            ComponentsPath = "Sceneries/DeepSpace/Components/";
            FrontBackgroundsPath = "Sceneries/Hive/FrontBackgrounds/";
        }
    }
}
