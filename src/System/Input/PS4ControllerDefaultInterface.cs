/*
 * Default PS4 layout: both sticks' left pair and the D-pad drive movement, both L2 and R2 fire
 * projectiles, X doubles as Dash and Submit, and Options handles both Cancel and StartMenu
 * alongside Circle for Cancel.
 */
using Assets.Scripts.IOToolkit.Input.Interfaces;

namespace Assets.Scripts.System.Input {
    public class PS4ControllerDefaultInterface: PS4ControllerInterface {
        public PS4ControllerDefaultInterface() {
            Map(PS4Key.X, "Dash");
            Map(PS4Key.Triangle, "FireConsumable");
            Map(PS4Key.R2, "FireProjectile");
            Map(PS4Key.L2, "FireProjectile");
            Map(PS4Key.Square, "CycleConsumable");
            Map(PS4Key.Options, "Cancel");
            Map(PS4Key.Options, "StartMenu");
            Map(PS4Key.X, "Submit");
            Map(PS4Key.Circle, "Cancel");
            Map(PS4Key.LeftStickX, "Horizontal");
            Map(PS4Key.LeftStickY, "Vertical");
            Map(PS4Key.DPadX, "Horizontal");
            Map(PS4Key.DPadY, "Vertical");
        }
    }
}
