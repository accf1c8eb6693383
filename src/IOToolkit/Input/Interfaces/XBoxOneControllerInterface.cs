namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// Xbox One pad, laid out like the Xbox 360 pad as the engine reports it.
    /// </summary>
    public class XBoxOneControllerInterface : XBox360ControllerInterface {
    }
}
