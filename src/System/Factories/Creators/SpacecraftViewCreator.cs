using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    /// <summary>
    /// Loads a spacecraft prefab (player, enemy or drone) named after the spacecraft's prefab name, else its name.
    /// </summary>
    public class SpacecraftViewCreator : GameObjectCreatorBase<SpacecraftView>
    {
        public SpacecraftViewCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var spacecraft = (param.Param as SpacecraftViewConfigOptions).Spacecraft;
            var prefab = string.IsNullOrEmpty(spacecraft.PrefabName) ? spacecraft.Name : spacecraft.PrefabName;
            return Create(Paths.PrefabResources.GetFolderForSpacecrafts(spacecraft.Type) + prefab, param, "mainassets");
        }
    }
}
