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

        public override bool Equals(object obj)
        {
            var other = obj as Slot;
            return other != null && X == other.X && Y == other.Y && Rotation == other.Rotation && Scale == other.Scale;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Rotation * 397) ^ Scale.GetHashCode();
        }
    }
}
