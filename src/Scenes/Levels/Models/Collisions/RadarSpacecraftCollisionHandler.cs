/*
 * Points a radar at a spacecraft with a different tag that enters it, then disables the radar.
 */
using System;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.Scenes.Levels.Views.Weapons;
using Assets.Scripts.System.Collisions;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class RadarSpacecraftCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, RadarView>
    {
        /// <summary>
        /// Trigger and Collider return the same types that the generic arguments name.
        /// </summary>
        public override Type Trigger
        {
            get { return typeof(SpacecraftView); }
        }

        protected override Type Collider
        {
            get { return typeof(RadarView); }
        }

        protected override void HandleOnTriggerEnter(SpacecraftView spacecraft, RadarView radar)
        {
            // Craft sharing the radar's tag are ignored, so a radar never targets its own side.
            if (spacecraft.tag == radar.tag)
                return;

            radar.Target = spacecraft.gameObject;
            radar.Enabled = false;
        }
    }
}
