namespace Assets.Scripts.System.Resources
{
    /// <summary>
    /// The actions a player can bind keys to, in the order the Options screen lists them. Each
    /// name is also the string resource key of the action's label.
    /// </summary>
    public static class Keybindings
    {
        public static readonly string[] Controls =
        {
            "Up",
            "Down",
            "Left",
            "Right",
            "Horizontal",
            "Vertical",
            "FireProjectile",
            "FireConsumable",
            "CycleConsumable",
            "Dash",
            "StartMenu",
            "Submit",
            "Cancel"
        };
    }
}
