// Stand-in for the MiniJSON library: Deserialize hands the parsing on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace MiniJSON
{
    public static class Json
    {
        // Objects as Dictionary<string,object> in document order, arrays as List<object>, whole numbers as long, others double.
        public static object Deserialize(string json)
        {
            if (json == null) return null;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json)) return value(doc.RootElement);
            }
            catch (JsonException) { return null; }
        }

        static object value(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    var d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = value(p.Value);
                    return d;
                case JsonValueKind.Array:
                    var l = new List<object>();
                    foreach (JsonElement i in e.EnumerateArray()) l.Add(value(i));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number:
                    long n;
                    return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
