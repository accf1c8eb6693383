/*
 * Matches a controller whose reported name contains either of two spellings, using the base
 * class's NameContains.
 */
namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// Nintendo Joy-Con pairs.
    /// </summary>
    public class JoyConDescriptor : InputInterfaceDescriptor {
        public override bool Matches(string controllerName) {
            return NameContains(controllerName, "joy-con", "joycon");
        }
    }
}
