/*
 * Spawns one Homunculus body part from a prefab named after the part type and hands the part model
 * to its HomunculusPartView. It then parents the part and sets its position and rotation.
 */
using Assets.Scripts.Scenes.Levels.Views.Bosses;
using Assets.Scripts.System.Factories.Configurators.Model;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Creators
{
    public class HomunculusPartCreator : GameObjectCreatorBase<HomunculusPartView>
    {
        public HomunculusPartCreator()
        {
        }

        public override GameObject Create(GameObjectCreatorParams param)
        {
            var p = param.Param as HomunculusViewConfigOptions;            

            var partType = p.HomunculusPart.PartType.ToString();

            // Only heads are numbered: a Head with PartNumber 2 loads HomunculusHead2, while other
            // types use the bare enum name.
            if (p.HomunculusPart.PartType == HomunculusPartType.Head)            
            {
                partType += p.HomunculusPart.PartNumber;
            }

            var o = Create("Spacecrafts/Bosses/Homunculus/Homunculus" + partType,  param, "mainassets");
            
            var hw = o.GetComponent<HomunculusPartView>();
            hw.Spacecraft = p.HomunculusPart;

            o.AddParent(param.Parent);
            // Position and rotation are set again after AddParent, so the parameters decide the
            // final pose.
            o.transform.position = param.Position;
            o.transform.rotation = param.Rotation;

            return o;
        }
    }
}
