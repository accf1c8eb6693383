using UnityEngine;

namespace Assets.Scripts.System.Helpers
{
    /// <summary>
    /// A colour that survives a JSON round trip, read as a Color by an explicit cast.
    /// </summary>
    public class ColorWrapper
    {
        public ColorWrapper()
        {
            a = 1f;
        }

        public float r { get; set; }
        public float g { get; set; }
        public float b { get; set; }
        public float a { get; set; }

        public static explicit operator Color(ColorWrapper wrapper)
        {
            return new Color(wrapper.r, wrapper.g, wrapper.b, wrapper.a);
        }
    }
}
