// Stand-in for the SimpleJSON plug-in (JSON.Parse, JSONNode, JSONClass): parsing handed on to System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly string value;
        public JSONNode(string value) { this.value = value; }
        public virtual JSONNode this[string key] { get { return null; } }
        public virtual string Value { get { return value; } }

        internal static JSONNode From(JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Object)
            {
                var c = new JSONClass();
                foreach (var p in e.EnumerateObject()) c.items[p.Name] = From(p.Value);
                return c;
            }
            return new JSONNode(e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText());
        }
    }

    public class JSONClass : JSONNode
    {
        internal readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();
        public JSONClass() : base("") { }
        /// <summary>
        /// A missing key gives null in this stub, where SimpleJSON's JSONClass returns a
        /// lazy-creator node; reading Value on it then throws.
        /// </summary>
        public override JSONNode this[string key] { get { JSONNode n; return items.TryGetValue(key, out n) ? n : null; } }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using (var d = JsonDocument.Parse(aJSON, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip })) return JSONNode.From(d.RootElement);
        }
    }
}
