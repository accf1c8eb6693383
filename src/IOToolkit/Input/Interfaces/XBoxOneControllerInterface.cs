namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// Xbox One pad, laid out like the Xbox 360 pad as the engine reports it: buttons 0-7, sticks on axes 1 and 2, both triggers
    /// on axis 3, the d-pad on axes 6 and 7.
    /// </summary>
    public class XBoxOneControllerInterface : ControllerInterface<XboxKey> {
        public XBoxOneControllerInterface() {
            DefineButton(XboxKey.A, 0);
            DefineButton(XboxKey.B, 1);
            DefineButton(XboxKey.X, 2);
            DefineButton(XboxKey.Y, 3);
            DefineButton(XboxKey.RightBumper, 5);
            DefineButton(XboxKey.BackButton, 6);
            DefineButton(XboxKey.StartButton, 7);
            DefineAxis(XboxKey.LeftStickX, "Axis 1");
            DefineAxis(XboxKey.LeftStickY, "Axis 2");
            DefineAxis(XboxKey.Triggers, "Axis 3");
            DefineAxis(XboxKey.DPadX, "Axis 6");
            DefineAxis(XboxKey.DPadY, "Axis 7");
        }
    }
}
