/*
 * Broad enemy families; None, the first value, is the default.
 */
namespace Assets.Scripts.System.Models
{
    public enum EnemyModel
    {
        None,
        Simple,
        Carrier,
        Turret,
        Attracter,
        LightAttracter,
        Repeller,
        Kamikaze,
        Debris
    }
}
