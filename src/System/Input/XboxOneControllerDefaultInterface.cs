/*
 * Default Xbox One layout, mapped button for button the same as the Xbox 360 one: A serves Dash
 * and Submit, and Start serves Cancel and StartMenu, with Back and B also cancelling.
 */
using Assets.Scripts.IOToolkit.Input.Interfaces;

namespace Assets.Scripts.System.Input {
    public class XboxOneControllerDefaultInterface : XBoxOneControllerInterface {
        public XboxOneControllerDefaultInterface() {
            Map(XboxKey.A, "Dash");
            Map(XboxKey.Y, "FireConsumable");
            Map(XboxKey.RightBumper, "FireProjectile");
            Map(XboxKey.X, "CycleConsumable");
            Map(XboxKey.LeftStickX, "Horizontal");
            Map((XboxKey.LeftStickY), "Vertical");
            Map(XboxKey.BackButton, "Cancel");
            Map(XboxKey.StartButton, "Cancel");
            Map(XboxKey.DPadX, "Horizontal");
            Map(XboxKey.DPadY, "Vertical");
            // A second FireProjectile binding on the shared Triggers input, added on top of
            // RightBumper.
            Map(XboxKey.Triggers, "FireProjectile");
            Map(XboxKey.StartButton, "StartMenu");
            Map(XboxKey.A, "Submit");
            Map(XboxKey.B, "Cancel");
        }
    }
}
