namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// A Joy-Con pair as the engine reports it: A 0, B 1, Y 3, ZL 6, ZR 7, Minus 8, Plus 9; left
    /// stick on axes 1 and 2, d-pad on axes 9 and 10.
    /// </summary>
    public class JoyConControllerInterface : ControllerInterface<JoyconKey> {
        public JoyConControllerInterface() {
            DefineButton(JoyconKey.A, 0);
            DefineButton(JoyconKey.B, 1);
            DefineButton(JoyconKey.Y, 3);
            DefineButton(JoyconKey.ZL, 6);
            DefineButton(JoyconKey.ZR, 7);
            DefineButton(JoyconKey.Minus, 8);
            DefineButton(JoyconKey.Plus, 9);
            DefineAxis(JoyconKey.LeftStickX, "Axis 1");
            DefineAxis(JoyconKey.LeftStickY, "Axis 2");
            DefineAxis(JoyconKey.DPadX, "Axis 9");
            DefineAxis(JoyconKey.DPadY, "Axis 10");
        }
    }
}
