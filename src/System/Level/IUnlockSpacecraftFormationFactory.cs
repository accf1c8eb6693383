namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// Marks the waves of a ship unlock level; their enemy is the ship to unlock.
    /// </summary>
    public interface IUnlockSpacecraftFormationFactory : IFormationFactory
    {
    }
}
