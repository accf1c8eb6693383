namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Xbox 360 pads and other XInput pads.
    /// </summary>
    public class Xbox360InterfaceDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return NameContains(controllerName, "xbox", "xinput");
        }
    }
}
