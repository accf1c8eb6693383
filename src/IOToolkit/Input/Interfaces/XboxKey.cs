namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// Keys of the Xbox 360 and Xbox One pads.
    /// </summary>
    public enum XboxKey {
        A,
        B,
        X,
        Y,
        RightBumper,
        BackButton,
        StartButton,
        LeftStickX,
        LeftStickY,
        DPadX,
        DPadY,
        Triggers
    }
}
