namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Misc sounds; each name is also the folder of its clips under Audio/Misc.
    /// </summary>
    public enum MiscSound
    {
        None,
        PlayerDash,
        GameOver,
        LevelComplete,
        FireBallPowerUp,
        HamerChargeFull,
        HoberMallowRecharge,
        HoberMallowFiring,
        HoberMallowDamage,
        BallySmallBall,
        BallyYellowBall,
        BallyClusterBall,
        BallyBigBall,
        GilgameshPortalIn,
        GilgameshPortalOut,
        GilgameshLaser,
        HomunculusArmExtending,
        HomunculusStoneFire,
        HomunculusSmallEye,
        HomunculusBigEye,
        HomunculusMouth,
        SpaceWinnerDamage,
        SpaceWinnerExplosion
    }
}
