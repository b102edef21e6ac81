// Stand-in for the JSONObject plug-in (Unity JSON parser, not available here): parses for real by handing the text to System.Text.Json; a parse failure gives type NULL.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list;
	public string str;
	public float n;

	JSONObject() { }

	public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		if (string.IsNullOrEmpty(str)) return;
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(str)) Fill(this, doc.RootElement);
		}
		catch (JsonException)
		{
			type = Type.NULL; list = null; this.str = null;
		}
	}

	// Object members keep their order in the text.
	static void Fill(JSONObject o, JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				o.type = Type.OBJECT; o.list = new List<JSONObject>();
				foreach (JsonProperty p in e.EnumerateObject()) o.list.Add(Make(p.Value));
				break;
			case JsonValueKind.Array:
				o.type = Type.ARRAY; o.list = new List<JSONObject>();
				foreach (JsonElement x in e.EnumerateArray()) o.list.Add(Make(x));
				break;
			case JsonValueKind.String: o.type = Type.STRING; o.str = e.GetString(); break;
			case JsonValueKind.Number: o.type = Type.NUMBER; o.n = (float)e.GetDouble(); break;
			case JsonValueKind.True: case JsonValueKind.False: o.type = Type.BOOL; break;
			default: o.type = Type.NULL; break;
		}
	}

	static JSONObject Make(JsonElement e) { JSONObject o = new JSONObject(); Fill(o, e); return o; }
}
