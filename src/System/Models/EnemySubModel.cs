/*
 * Finer enemy variants passed alongside EnemyModel; None is the default value.
 */
namespace Assets.Scripts.System.Models
{
    public enum EnemySubModel
    {
        None,
        Classic,
        ExplodingCarrier,
        StaticCarrier,
        AimingTurret,
        DesertedDebris,
        SimpleRepeller,
        SimpleAttracter,
        Bomber,
        Minion,
        Vomiter,
        Miner,
        Other
    }
}
