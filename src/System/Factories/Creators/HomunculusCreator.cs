/*
 * Builds the Homunculus root as a new empty object rather than from a prefab, so the prefab cache
 * and pool are never used. It parents and positions the object, then gives a new HomunculusView
 * the player's view and the spacecraft from the options. Rotation from the parameters is not
 * applied.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class HomunculusCreator : GameObjectCreatorBase<HomunculusView>
    {
        public HomunculusCreator()
        {
        }
        
        public override GameObject Create(GameObjectCreatorParams param)
        {
            var p = param.Param as HomunculusViewConfigOptions;
            
            var o = new GameObject("Homunculus");

            o.AddParent(param.Parent);
            o.transform.position = param.Position;

            var hw = o.AddComponent<HomunculusView>();
            hw.PlayerSpacecraft = p.PlayerView;
            hw.Spacecraft = p.Spacecraft;

            return o;
        }
    }
}
