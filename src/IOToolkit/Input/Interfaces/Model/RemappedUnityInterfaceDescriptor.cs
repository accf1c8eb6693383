namespace Assets.Scripts.IOToolkit.Input.Interfaces.Model {
    /// <summary>
    /// The keyboard. It is never a connected controller; InputController uses it as the default.
    /// </summary>
    public class RemappedUnityInterfaceDescriptor : InputInterfaceDescriptor {
        public override bool IsGameController {
            get { return false; }
        }

        public override bool Matches(string controllerName) {
            return false;
        }

        protected override IInputInterface CreateDefault() {
            return Factory != null ? Factory() : new RemappedUnityInterface();
        }
    }
}
