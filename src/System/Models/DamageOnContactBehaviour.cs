namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// Marks an enemy that damages the player by touching it.
    /// </summary>
    public class DamageOnContactBehaviour
    {
    }
}
