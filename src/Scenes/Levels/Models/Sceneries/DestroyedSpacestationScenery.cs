/*
 * Scenery using background, component and front background folders with exactly two components on
 * screen; front components stay unset, so that loader returns an empty list.
 */
namespace Assets.Scripts.Scenes.Levels.Models.Sceneries
{
    public class DestroyedSpacestationScenery : Scenery
    {
        public DestroyedSpacestationScenery() : base()
        {
            MaxComponentsOnScreen = 2;
            MinComponentsOnScreen = 2;
            BackgroundsPath = "Sceneries/DestroyedSpaceStation/Backgrounds/";
            ComponentsPath = "Sceneries/DestroyedSpaceStation/Components/";
            FrontBackgroundsPath = "Sceneries/DestroyedSpaceStation/FrontBackgrounds/";
        }
    }
}
