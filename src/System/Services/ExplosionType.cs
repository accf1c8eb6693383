namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Explosion sizes; each name is also the folder of its clips under Audio/Explosions.
    /// </summary>
    public enum ExplosionType
    {
        None,
        Small,
        Medium,
        Large
    }
}
