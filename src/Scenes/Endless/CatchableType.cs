namespace Assets.Scripts.Scenes.Endless
{
    /// <summary>
    /// Kinds of catchable drops; each name is also the prefab name under Misc.
    /// </summary>
    public enum CatchableType
    {
        Health,
        FullHealth,
        Weapon,
        Consumable,
        Perk,
        Cartdridge
    }
}
