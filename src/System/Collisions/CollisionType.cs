namespace Assets.Scripts.System.Collisions
{
    /// <summary>
    /// The physics message a collision between two views came from.
    /// </summary>
    public enum CollisionType
    {
        TriggerEnter,
        TriggerStay,
        TriggerExit,
        CollisionEnter
    }
}
