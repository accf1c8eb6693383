namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// An unknown pad: X and Y are axes 1 and 2, B1..B19 are joystick buttons 0..18.
    /// </summary>
    public class GenericControllerInterface : ControllerInterface<GenericControllerKey> {
        public GenericControllerInterface() {
            DefineAxis(GenericControllerKey.X, "Axis 1");
            DefineAxis(GenericControllerKey.Y, "Axis 2");
            for (var i = 1; i <= 19; i++) {
                DefineButton((GenericControllerKey) global::System.Enum.Parse(typeof(GenericControllerKey), "B" + i), i - 1);
            }
        }
    }
}
