// Stand-in for the Unity engine (UnityEngine.Material): a plain headless replacement, not the engine.
// Nothing is drawn; the material keeps the properties set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public Color color
        {
            get { object c; return _properties.TryGetValue("_Color", out c) ? (Color)c : Color.white; }
            set { _properties["_Color"] = value; }
        }

        public void SetColor(string name, Color value)
        {
            _properties[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            _properties[name] = value;
        }

        public void SetVector(string name, Vector4 value)
        {
            _properties[name] = value;
        }
    }
}
