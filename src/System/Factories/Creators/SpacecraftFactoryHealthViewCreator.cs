/*
 * Builds the spacecraft factory health bar through the UI creator base, which takes only the
 * prefab path and params, with no "mainassets" argument as the level creators pass.
 */
using Assets.Scripts.Scenes.Levels.Ui;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads the spacecraft factory health bar.
    /// </summary>
    public class SpacecraftFactoryHealthViewCreator : UiGameObjectCreatorBase<SpacecraftFactoryHealthView>
    {
        public SpacecraftFactoryHealthViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            return Create(Paths.PrefabResources.Ui.SpacecraftFactoryHealth, param);
        }
    }
}
