namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// DualShock 4 as the engine reports it: Square 0, X 1, Circle 2, Triangle 3, L2 6, R2 7,
    /// Options 9; left stick on axes 1 and 2, d-pad on axes 7 and 8.
    /// </summary>
    public class PS4ControllerInterface : ControllerInterface<PS4Key> {
        public PS4ControllerInterface() {
            DefineButton(PS4Key.Square, 0);
            DefineButton(PS4Key.X, 1);
            DefineButton(PS4Key.Circle, 2);
            DefineButton(PS4Key.Triangle, 3);
            DefineButton(PS4Key.L2, 6);
            DefineButton(PS4Key.R2, 7);
            DefineButton(PS4Key.Options, 9);
            DefineAxis(PS4Key.LeftStickX, "Axis 1");
            DefineAxis(PS4Key.LeftStickY, "Axis 2");
            DefineAxis(PS4Key.DPadX, "Axis 7");
            DefineAxis(PS4Key.DPadY, "Axis 8");
        }
    }
}
