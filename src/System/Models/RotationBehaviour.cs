namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// How a turret turns: at AngularSpeed degrees a second, toward the player or through Angles.
    /// </summary>
    public class RotationBehaviour
    {
        public int AngularSpeed { get; set; }
        public bool LookAtPlayer { get; set; }
        public AnglesList Angles { get; set; }
    }
}
