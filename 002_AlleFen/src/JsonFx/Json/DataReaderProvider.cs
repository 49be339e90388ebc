/*
 * Interfaces for deserializers keyed by content type, and a provider that picks one from a header.
 */
using System;
using System.IO;

namespace JsonFx.Json {
	public interface IDataReader
	{
		string ContentType {
			get;
		}

		object Deserialize(TextReader input, Type data);
	}

	public interface IDataReaderProvider
	{
		IDataReader Find(string contentTypeHeader);
	}

}
