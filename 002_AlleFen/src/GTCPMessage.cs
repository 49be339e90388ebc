using System.IO;

/// <summary>
/// One message on a TCP link: its id and its protobuf body. Outgoing wrappers override
/// WriteToStream, incoming ones ReadFromStream.
/// </summary>
public class GTCPMessage
{
    public ushort msgId;

    public virtual void WriteToStream(Stream stream)
    {
    }

    public virtual void ReadFromStream(Stream stream)
    {
    }
}
