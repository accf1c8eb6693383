namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// Saved volumes of the four audio channels.
    /// </summary>
    public class AudioData
    {
        public AudioData()
        {
        }

        public float Background { get; set; }

        public float Sfx { get; set; }

        public float Lasers { get; set; }

        public float ExplosionsAndMisc { get; set; }
    }
}
