/*
 * Glyph display that is picked when the active interface is, or derives from,
 * Xbox360ControllerDefaultInterface.
 */
using System;

namespace Assets.Scripts.System.Input {
    public class Xbox360KeyDisplay : InputKeyDisplay {
        public override Type InputType {
            get { return typeof(Xbox360ControllerDefaultInterface); }
        }
    }
}
