namespace Assets.Scripts.System.Input {
    /// <summary>
    /// The game's actions as a prompt shows them. Names other than None and Move are the action
    /// names of the input interfaces, so a key can be looked up by ToString.
    /// </summary>
    public enum GameKey {
        None,
        Up,
        Down,
        Left,
        Right,
        Move,
        FireProjectile,
        FireConsumable,
        CycleConsumable,
        Dash,
        Submit,
        StartMenu,
        Cancel
    }
}
