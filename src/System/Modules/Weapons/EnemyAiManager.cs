namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// The enemy's trigger: the module fires while both flags are set.
    /// </summary>
    public class EnemyAiManager
    {
        public bool IsEnabled { get; set; }
        public bool FireSimple { get; set; }
    }
}
