namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Steam controllers; Steam Input maps them itself, so without a factory the interface is empty.
    /// </summary>
    public class SteamInterfaceDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return NameContains(controllerName, "m_steamcontroller");
        }
    }
}
