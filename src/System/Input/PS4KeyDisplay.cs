/*
 * Glyph display that is picked when the active interface is, or derives from,
 * PS4ControllerDefaultInterface.
 */
using System;

namespace Assets.Scripts.System.Input {
    public class Ps4KeyDisplay : InputKeyDisplay {

        public override Type InputType {
            get { return typeof(PS4ControllerDefaultInterface); }
        }
    }
}
