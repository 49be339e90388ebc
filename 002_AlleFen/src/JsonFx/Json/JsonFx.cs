using System;
using System.Diagnostics.CodeAnalysis;

namespace JsonFx.Json {
	/// <summary>
	/// Provides a JSON serialization interface for custom types to opt-in and control their serialization
	/// </summary>
	/// <remarks>
	/// Allows types to control their serialization without relying on reflection
	/// Recommended that you also provide a static void Load(JsonReader reader) method
	/// </remarks>
	public interface IJsonSerializable
	{
		/// <param name="writer">instance of a JSON writer</param>
		/// <remarks>
		/// WriteJson is responsible for outputting JSON representation of this.
		/// It does not need to handle any preceeding prop names or trailing commas
		/// </remarks>
		void WriteJson(JsonWriter writer);

		/// <param name="reader">instance of a JSON reader</param>
		/// <remarks>
		/// ReadJson is responsible for returning the instance back to a known state
		/// It should consume exactly one complete JSON entity (value, array, or object)
		/// ReadJson should not throw any exceptions for valid input
		/// </remarks>
		void ReadJson(JsonReader reader);
	}

	/// <summary>
	/// Delegate type for type-specific JSON serialization methods
	/// </summary>
	/// <remarks>
	/// JsonResponse MUST FUNCTION EXACTLY AS IF WRITING AN OBJECT VALUE
	/// THIS INCLUDES WRITING PROPERTY-VALUE PAIRS BUT NOT OPENING/CLOSING MARKERS
	/// </remarks>
	public delegate void WriteDelegate<T>(JsonWriter writer, T value);
}
