/*
 * Scenery that sets all four folders, including front components, and keeps three to four
 * components on screen, so every loader in Scenery reads from the asset bundle.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class SpacestationScenery : Scenery
    {
        public SpacestationScenery() : base()
        {
            MaxComponentsOnScreen = 4;
            MinComponentsOnScreen = 3;
            BackgroundsPath = "Sceneries/Spacestation/Backgrounds/";
            ComponentsPath = "Sceneries/Spacestation/Components/";
            FrontBackgroundsPath = "Sceneries/Spacestation/FrontBackgrounds/";
            FrontComponentsPath = "Sceneries/Spacestation/FrontComponents/";
        }
    }
}
