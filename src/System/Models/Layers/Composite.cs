namespace Assets.Scripts.System.Models.Layers
{
    /// <summary>
    /// Sets of physics layer names used together: what an enemy laser and what the player's (or
    /// a player drone's) laser stops at. Dashing ships are not in them.
    /// </summary>
    public static class Composite
    {
        public static readonly string[] LaserRaycast = { "Player", "Drones" };
        public static readonly string[] LaserPlayerRaycast = { "Enemies", "DronesEnemy" };
    }
}
