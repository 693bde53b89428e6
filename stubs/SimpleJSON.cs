// Stand-in for the SimpleJSON library (not the library itself): the members the scripts call,
// with the parsing handed on to System.Text.Json. A missing key or index reads as empty: Count 0,
// AsInt 0, AsBool false, Value "".
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text) => new JSONNode(JsonNode.Parse(text));
    }

    public class JSONNode
    {
        protected readonly JsonNode node;

        public JSONNode(JsonNode node) { this.node = node; }

        public JSONNode this[string key] => new JSONNode(node is JsonObject o && o.TryGetPropertyValue(key, out JsonNode v) ? v : null);
        public JSONNode this[int index] => new JSONNode(node is JsonArray a && index >= 0 && index < a.Count ? a[index] : null);
        public int Count => node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0;

        public string Value => node switch
        {
            null => "",
            JsonValue v when v.GetValueKind() == JsonValueKind.String => v.GetValue<string>(),
            JsonValue v => v.ToJsonString(),
            _ => "",
        };

        public float AsFloat => float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
        public int AsInt => (int)AsFloat;
        public bool AsBool => bool.TryParse(Value, out bool b) ? b : AsFloat != 0;
        public JSONArray AsArray => new JSONArray(node as JsonArray);

        public static implicit operator string(JSONNode n) => n.Value;
        public static implicit operator int(JSONNode n) => n.AsInt;
    }

    public class JSONArray : JSONNode
    {
        public JSONArray(JsonArray array) : base(array) { }
    }
}
