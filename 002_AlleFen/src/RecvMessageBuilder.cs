/*
 * Reads one message of type T from a stream with protobuf-net.
 */
using System.IO;

public static class RecvMessageBuilder
{
    public static T Deserialize<T>(Stream stream)
    {
        return ProtoBuf.Serializer.Deserialize<T>(stream);
    }
}
