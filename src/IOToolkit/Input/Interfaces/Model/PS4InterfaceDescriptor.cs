namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// DualShock 4 pads, which report themselves as a wireless controller.
    /// </summary>
    public class PS4InterfaceDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return NameContains(controllerName, "wireless controller", "dualshock", "ps4");
        }
    }
}
