using Newtonsoft.Json;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A range from Start to End. An interval whose ends are equal holds a single value; the Value
    /// of a wider interval is a random point in it, and setting Value narrows the interval to it.
    /// </summary>
    public class Interval
    {
        public Interval()
        {
        }

        public Interval(float value) : this(value, value)
        {
        }

        public Interval(float start, float end)
        {
            Start = start;
            End = end;
        }

        public float Start { get; set; }
        public float End { get; set; }

        [JsonIgnore]
        public float Difference
        {
            get { return End - Start; }
        }

        [JsonIgnore]
        public bool HasValue
        {
            get { return Start == End; }
        }

        [JsonIgnore]
        public float Value
        {
            get { return HasValue ? Start : UnityEngine.Random.Range(Start, End); }
            set { Start = End = value; }
        }

        public static implicit operator Interval(float value)
        {
            return new Interval(value);
        }
    }
}
