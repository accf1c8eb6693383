using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// A Vector2 that survives a JSON round trip (the engine vector does not).
    /// </summary>
    public class Vector2Wrapper
    {
        public float x { get; set; }
        public float y { get; set; }

        [JsonIgnore]
        public Vector2 Value
        {
            get { return new Vector2(x, y); }
        }
    }
}
