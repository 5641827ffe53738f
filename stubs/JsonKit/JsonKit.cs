// Stand-in for the outside JsonKit helper library, which can't be had here: it hands on to
// Newtonsoft.Json and keeps type names, so JsonToObj gives back an object of the saved type.
using Newtonsoft.Json;

public static class JsonKit
{
	static readonly JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All };

	public static string ObjToJson(object obj)
	{
		return JsonConvert.SerializeObject(obj, settings);
	}

	/// <summary>
	/// An empty string gives null.
	/// </summary>
	public static object JsonToObj(string json)
	{
		return JsonConvert.DeserializeObject(json, settings);
	}
}
