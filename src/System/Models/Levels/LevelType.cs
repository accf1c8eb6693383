/*
 * The four kinds of level: regular, boss, merchant and ship unlock.
 */
namespace Assets.Scripts.System.Models.Levels
{
    public enum LevelType
    {
        Regular,
        Boss,
        Merchant,
        ShipUnlock
    }
}
