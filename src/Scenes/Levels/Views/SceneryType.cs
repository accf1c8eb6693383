/*
 * Names the scenery kinds a level can use; None comes first, so an unset value reads as None.
 */
namespace Assets.Scripts.Scenes.Levels.Views
{
    public enum SceneryType
    {
        None,
        DeepSpace,
        Spacestation,
        DestroyedSpacestation,
        Jupiter,
        AsteroidField,
        Nebula,
        Cemetery,
        Hive,
        HiveBoss
    }
}
