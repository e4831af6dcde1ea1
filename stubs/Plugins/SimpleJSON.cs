// Stand-in for the SimpleJSON plugin: JSON.Parse and the JSONNode members the game reads, handing
// on to System.Text.Json. A missing key or index, or text that is not JSON, gives an empty node.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			try
			{
				return new JSONNode(JsonNode.Parse(text));
			}
			catch (JsonException)
			{
				return new JSONNode(null);
			}
		}
	}

	public class JSONNode
	{
		readonly JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		public JSONNode this[string key]
		{
			get { return new JSONNode(node is JsonObject o && o.ContainsKey(key) ? o[key] : null); }
		}

		public JSONNode this[int index]
		{
			get { return new JSONNode(node is JsonArray a && index >= 0 && index < a.Count ? a[index] : null); }
		}

		public int Count
		{
			get { return node is JsonArray a ? a.Count : node is JsonObject o ? o.Count : 0; }
		}

		public string Value
		{
			get
			{
				if (!(node is JsonValue v))
					return string.Empty;
				string s;
				return v.TryGetValue(out s) ? s : v.ToJsonString();
			}
		}

		public bool AsBool
		{
			get { return Value == "true"; }
		}

		public float AsFloat
		{
			get
			{
				float f;
				return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
			}
		}
	}
}
