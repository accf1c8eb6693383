/*
 * Deep-copies a value by serialising it to JSON with Json.NET and reading it back as a new T, so
 * only what Json.NET serialises is carried over.
 */
using Newtonsoft.Json;

namespace Assets.Scripts.System
{
    public class Cloner
    {
        public static T Clone<T>(T source)
        {
            var serialization = JsonConvert.SerializeObject(source);
            return JsonConvert.DeserializeObject<T>(serialization);
        }
    }
}
