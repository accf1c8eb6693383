/*
 * Loads the Babushka boss prefab named after the Babushka model's Name, from the mainassets
 * bundle. Param must be a BabushkaViewConfigOptions; otherwise the cast yields null and this
 * throws.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Factories.Configurators.Model;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class BabushkaCreator : GameObjectCreatorBase<BabushkaView>
    {
        public BabushkaCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var babushka = (param.Param as BabushkaViewConfigOptions).Babushka;

            return Create("Spacecrafts/Bosses/Babushka/" + babushka.Name, param, "mainassets");
        }
    }
}
