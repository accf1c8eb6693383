namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The turret ships, by the names they have in the ship catalogue.
    /// </summary>
    public enum TurretName
    {
        TurretHex2,
        TurretHex3,
        TurretLaser1,
        TurretQuad1,
        TurretQuad3
    }
}
