namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// Keys of the DualShock 4 pad.
    /// </summary>
    public enum PS4Key {
        Square,
        X,
        Circle,
        Triangle,
        L2,
        R2,
        Options,
        LeftStickX,
        LeftStickY,
        DPadX,
        DPadY
    }
}
