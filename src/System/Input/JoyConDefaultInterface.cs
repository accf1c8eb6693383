/*
 * Default Joy-Con layout: both the left stick and the D-pad drive movement, both triggers fire
 * projectiles, B doubles as Dash and Cancel, A as FireConsumable and Submit, and Plus opens the
 * start menu.
 */
using Assets.Scripts.IOToolkit.Input.Interfaces;

namespace Assets.Scripts.System.Input {
    public class JoyConDefaultInterface : JoyConControllerInterface {
        public JoyConDefaultInterface() {
            Map(JoyconKey.B, "Dash");
            Map(JoyconKey.A, "FireConsumable");
            Map(JoyconKey.ZL, "FireProjectile");
            Map(JoyconKey.ZR, "FireProjectile");
            Map(JoyconKey.Y, "CycleConsumable");
            Map(JoyconKey.B, "Cancel");
            Map(JoyconKey.Minus, "Cancel");
            Map(JoyconKey.Plus, "StartMenu");
            Map(JoyconKey.A, "Submit");
            Map(JoyconKey.LeftStickX, "Horizontal");
            Map(JoyconKey.LeftStickY, "Vertical");
            Map(JoyconKey.DPadX, "Horizontal");
            Map(JoyconKey.DPadY, "Vertical");
        }
        
    }
}
