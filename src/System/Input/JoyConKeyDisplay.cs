/*
 * Glyph display that is picked when the active interface is, or derives from,
 * JoyConDefaultInterface.
 */
using System;

namespace Assets.Scripts.System.Input {
    public class JoyConKeyDisplay : InputKeyDisplay {

        public override Type InputType {
            get { return typeof(JoyConDefaultInterface); }
        }
    }
}
