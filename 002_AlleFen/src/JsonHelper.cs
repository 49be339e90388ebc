/*
 * Wraps System.Text.Json with one shared options object. Public fields are written along with
 * properties, and reading fills members that already hold an object instead of replacing them.
 */
using System;
using System.Text.Json;

/// <summary>
/// JSON of public fields and properties, for the battle scripts.
/// </summary>
public static class JsonHelper
{
	private static readonly JsonSerializerOptions options = new JsonSerializerOptions {
		IncludeFields = true,
		PreferredObjectCreationHandling = System.Text.Json.Serialization.JsonObjectCreationHandling.Populate,
	};

	public static string SerializeObject (object value)
	{
		return JsonSerializer.Serialize (value, value == null ? typeof(object) : value.GetType (), options);
	}

	public static object DeserializeObject (string json, Type type)
	{
		// A null or empty string gives null without calling the serializer.
		return string.IsNullOrEmpty (json) ? null : JsonSerializer.Deserialize (json, type, options);
	}
}
