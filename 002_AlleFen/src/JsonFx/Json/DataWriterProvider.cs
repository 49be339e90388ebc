/*
 * Interfaces for serializers that report encoding, content type and file extension, and a provider
 * that selects one by extension, by request headers, or by default.
 */
using System.IO;
using System.Text;

namespace JsonFx.Json {
	public interface IDataWriter
	{
		Encoding ContentEncoding {
			get;
		}

		string ContentType {
			get;
		}

		string FileExtension {
			get;
		}

		void Serialize(TextWriter output, object data);
	}

	public interface IDataWriterProvider
	{
		IDataWriter DefaultDataWriter {
			get;
		}

		IDataWriter Find(string extension);

		IDataWriter Find(string acceptHeader, string contentTypeHeader);
	}

}
