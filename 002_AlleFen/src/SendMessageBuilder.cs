/*
 * Writes a message to a stream with protobuf-net's Serializer.
 */
using System.IO;

public static class SendMessageBuilder
{
    public static void Serialize<T>(T msg, Stream stream)
    {
        ProtoBuf.Serializer.Serialize<T>(stream, msg);
    }
}
