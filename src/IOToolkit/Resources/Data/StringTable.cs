using System.Collections.Generic;
using Newtonsoft.Json;

namespace Assets.Scripts.IOToolkit.Resources.Data
{
    /// <summary>
    /// The strings of one language, keyed by resource id; read from a JSON object of key/value
    /// pairs.
    /// </summary>
    public class StringTable
    {
        private readonly Dictionary<string, string> _values;

        public StringTable(Dictionary<string, string> values)
        {
            _values = values ?? new Dictionary<string, string>();
        }

        public static StringTable FromJson(string json)
        {
            return new StringTable(JsonConvert.DeserializeObject<Dictionary<string, string>>(json));
        }

        public bool TryGetString(string key, out string value)
        {
            return _values.TryGetValue(key, out value);
        }

        public IEnumerable<KeyValuePair<string, string>> GetAllValues()
        {
            return _values;
        }
    }
}
