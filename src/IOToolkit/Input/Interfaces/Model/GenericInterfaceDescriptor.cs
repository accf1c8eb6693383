namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Fallback for any pad that no other descriptor claims.
    /// </summary>
    public class GenericInterfaceDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return !string.IsNullOrEmpty(controllerName);
        }
    }
}
