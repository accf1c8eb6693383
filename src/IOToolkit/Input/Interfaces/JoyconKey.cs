namespace Assets.Scripts.IOToolkit.Input.Interfaces {
    /// <summary>
    /// Keys of a Joy-Con pair.
    /// </summary>
    public enum JoyconKey {
        A,
        B,
        Y,
        ZL,
        ZR,
        Minus,
        Plus,
        LeftStickX,
        LeftStickY,
        DPadX,
        DPadY
    }
}
