namespace Assets.Scripts.System.Models.Spacecraft
{
    /// <summary>
    /// A weapon mount on a ship: its position relative to the ship's centre, the angle its
    /// weapon fires at, and the factor the ship's scale applies to the position.
    /// </summary>
    public class Slot
    {
        public Slot()
        {
            Scale = 1f;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public int Rotation { get; set; }
        public float Scale { get; set; }
    }
}
