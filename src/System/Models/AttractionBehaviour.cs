namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// The pull (or, for a negative force, the push) of an attracter or repeller.
    /// </summary>
    public class AttractionBehaviour
    {
        public float? AttractionRadius { get; set; }
        public float? AttractionForce { get; set; }
    }
}
