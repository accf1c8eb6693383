/*
 * Glyph display that is picked when the active interface is, or derives from,
 * XboxOneControllerDefaultInterface.
 */
using System;

namespace Assets.Scripts.System.Input {
    public class XboxOneKeyDisplay : InputKeyDisplay {
        public override Type InputType {
            get { return typeof(XboxOneControllerDefaultInterface); }
        }
    }
}
