/*
 * Scenery with background, component and front background folders and two to three components on
 * screen; front components are not set.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class JupiterScenery : Scenery
    {
        public JupiterScenery() : base()
        {
            MaxComponentsOnScreen = 3;
            MinComponentsOnScreen = 2;
            BackgroundsPath = "Sceneries/Jupiter/Backgrounds/";
            ComponentsPath = "Sceneries/Jupiter/Components/";
            FrontBackgroundsPath = "Sceneries/Jupiter/FrontBackgrounds/";
        }
    }
}
