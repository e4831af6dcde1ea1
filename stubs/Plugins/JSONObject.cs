// Stand-in for the JSONObject plugin: an object of string fields written as JSON text, handing on
// to System.Text.Json.
using System.Text.Json.Nodes;

public class JSONObject
{
	public enum Type
	{
		OBJECT
	}

	readonly JsonObject fields = new JsonObject();

	public JSONObject()
	{
	}

	public JSONObject(Type type)
	{
	}

	public void AddField(string name, string value)
	{
		fields[name] = value;
	}

	public override string ToString()
	{
		return fields.ToJsonString();
	}
}
