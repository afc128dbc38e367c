// Stand-in for the SimpleJson library: a JSON object whose ToString writes compact JSON through System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString() { return JsonSerializer.Serialize<Dictionary<string, object>>(this); }
    }
}
