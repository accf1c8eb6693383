/*
 * Matches a controller whose reported name contains any of three phrases, using the base class's
 * NameContains check.
 */
namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Xbox One pads.
    /// </summary>
    public class XboxOneInterfaceDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return NameContains(controllerName, "xbox one", "xbox wireless", "xbox bluetooth");
        }
    }
}
