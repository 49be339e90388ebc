// Stands in for JsonFx.Json's JsonReader/JsonWriter and their settings: reading and writing hand on to System.Text.Json
// (public fields and properties, enums by name, names matched without case, unknown members skipped).
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
	public class JsonReaderSettings
	{
		public bool AllowNullValueTypes { get; set; } = true;
		/// <summary>
		/// Stored but never read by Options, so unquoted object keys still fail to parse in this
		/// stub, unlike JsonFx, which accepts them when this is set.
		/// </summary>
		public bool AllowUnquotedObjectKeys { get; set; }

		internal JsonSerializerOptions Options()
		{
			JsonSerializerOptions options = new JsonSerializerOptions
			{
				IncludeFields = true,
				PropertyNameCaseInsensitive = true,
				NumberHandling = JsonNumberHandling.AllowReadingFromString,
				AllowTrailingCommas = true,
				ReadCommentHandling = JsonCommentHandling.Skip,
			};
			options.Converters.Add(new JsonStringEnumConverter());
			return options;
		}
	}

	public class JsonWriterSettings
	{
		internal JsonSerializerOptions Options()
		{
			JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
			options.Converters.Add(new JsonStringEnumConverter());
			return options;
		}
	}

	public class JsonReader
	{
		readonly string input;
		readonly JsonReaderSettings settings;

		public JsonReader(string input, JsonReaderSettings settings)
		{
			this.input = input;
			this.settings = settings ?? new JsonReaderSettings();
		}

		public object Deserialize(Type type)
		{
			if (string.IsNullOrWhiteSpace(input)) return null;
			// With type object this stub returns a JsonElement, unlike JsonFx, which builds
			// dictionaries and arrays for untyped input.
			return JsonSerializer.Deserialize(input, type ?? typeof(object), settings.Options());
		}

		public T Deserialize<T>() { return (T)Deserialize(typeof(T)); }
	}

	public class JsonWriter
	{
		readonly StringBuilder output;
		readonly JsonWriterSettings settings;

		public JsonWriter(StringBuilder output, JsonWriterSettings settings)
		{
			this.output = output;
			this.settings = settings ?? new JsonWriterSettings();
		}

		public void Write(object value)
		{
			output.Append(JsonSerializer.Serialize(value, value == null ? typeof(object) : value.GetType(), settings.Options()));
		}
	}
}
