namespace Assets.Scripts.System.Pathing
{
    /// <summary>
    /// Where off screen an enemy comes in. Wide areas span a whole side; the Negative and
    /// Positive halves of the lower side are left and right of its middle.
    /// </summary>
    public enum SpawningAreas
    {
        RandomWide,
        RightSide,
        LeftSide,
        UpperRightSide,
        LowerRightSide,
        RightUpperSide,
        RightLowerSide,
        LowerLeftSide,
        WideRightSide,
        WideLeftSide,
        WideUpperSide,
        WideLowerSide,
        WideLowerNegativeSide,
        WideLowerPositiveSide
    }
}
