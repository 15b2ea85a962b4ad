// Stand-in for the channel SDK's SFJSONObject: a JSON object the SDK's results arrive in.
using LitJson;

/// <summary>
/// A JSON object parsed from text. get gives a member's value: a string, a number, a bool, a
/// nested SFJSONObject, or null when the member is missing or null.
/// </summary>
public class SFJSONObject
{
	private JsonData data;

	public SFJSONObject(string json)
	{
		data = JsonMapper.ToObject(json);
	}

	private SFJSONObject(JsonData data)
	{
		this.data = data;
	}

	public object get(string key)
	{
		if (data == null || !data.IsObject || !data.ContainsKey(key)) return null;
		JsonData value = data[key];
		if (value == null) return null;
		if (value.IsObject) return new SFJSONObject(value);
		if (value.IsString) return (string)value;
		if (value.IsBoolean) return (bool)value;
		if (value.IsInt) return (int)value;
		if (value.IsLong) return (long)value;
		if (value.IsDouble) return (double)value;
		return value;
	}
}
