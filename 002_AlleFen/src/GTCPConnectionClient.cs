using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// One TCP link to a server (center, game or chat).
/// Frame, the same both ways, big-endian:
///   ushort msgId | int32 bodyLength | body (bodyLength bytes: the wrapper's protobuf message)
/// The socket connects and reads on a background thread. Whole frames wait in a queue until
/// ProcessMessage, on the main thread, builds each wrapper from its id (messageProcessManager
/// .CreateMessage), fills it with ReadFromStream and hands it to messageProcessManager.
/// Connection events wait likewise until Update moves them into mEvents.
/// Messages sent while CONNECTING go out once the link is up; while not connected they are dropped.
/// </summary>
public class GTCPConnectionClient
{
    public const int HEADER_SIZE = 6;
    public const int MAX_BODY_LENGTH = 16 * 1024 * 1024;

    public string ip = string.Empty;
    public int port;
    public TCPCONNECT_ERROR errorCode = TCPCONNECT_ERROR.CONNECT_FAIL;
    public List<CONNECTING_FLAG> mEvents = new List<CONNECTING_FLAG>();
    public GTCPMessageProcessManager messageProcessManager = new GTCPMessageProcessManager();

    private volatile CONNECTION_STATE _state = CONNECTION_STATE.NOTHING;
    public CONNECTION_STATE state
    {
        get { return _state; }
    }

    private class Link
    {
        public TcpClient client;
        public NetworkStream stream;
    }

    private class Frame
    {
        public ushort msgId;
        public byte[] body;
    }

    private readonly object _lock = new object();
    private Link _link;
    private readonly Queue<Frame> _received = new Queue<Frame>();
    private readonly List<CONNECTING_FLAG> _raised = new List<CONNECTING_FLAG>();
    private readonly List<byte[]> _pending = new List<byte[]>();

    /// <summary>
    /// Starts connecting; false only for an unusable address. The result arrives later as
    /// ON_CONNECT or ON_TCPConnectError in Update.
    /// </summary>
    public virtual bool Connect(string ip, int port)
    {
        if (string.IsNullOrEmpty(ip) || port <= 0 || port > 65535)
        {
            LogManager.Instance.LogError("GTCPConnectionClient.Connect invalid address {0}:{1}", ip, port);
            return false;
        }
        Disconnect();
        this.ip = ip;
        this.port = port;
        Link link = new Link();
        lock (_lock)
        {
            _link = link;
            _state = CONNECTION_STATE.CONNECTING;
        }
        Thread thread = new Thread(() => Run(link, ip, port));
        thread.IsBackground = true;
        thread.Name = GetType().Name + " " + ip + ":" + port;
        thread.Start();
        return true;
    }

    public virtual void ReConnect()
    {
        Connect(ip, port);
    }

    /// <summary>
    /// Closes the link without raising an event; queued incoming messages stay.
    /// </summary>
    public virtual void Disconnect()
    {
        lock (_lock)
        {
            CloseLink(_link);
            _link = null;
            _pending.Clear();
            _state = CONNECTION_STATE.DISCONNECTED;
        }
    }

    /// <summary>
    /// Closes the link and forgets everything still queued for this session.
    /// </summary>
    public virtual void LogOut()
    {
        Disconnect();
        lock (_lock)
        {
            _received.Clear();
            _raised.Clear();
        }
        mEvents.Clear();
    }

    public virtual void SendMessage(GTCPMessage msg)
    {
        if (msg == null)
        {
            return;
        }
        byte[] frame;
        try
        {
            frame = Pack(msg);
        }
        catch (Exception e)
        {
            LogManager.Instance.LogError("SendMessage {0} serialize failed: {1}", msg.msgId, e.Message);
            return;
        }
        lock (_lock)
        {
            if (_state == CONNECTION_STATE.CONNECTING)
            {
                _pending.Add(frame);
                return;
            }
            if (_state != CONNECTION_STATE.CONNECTED || _link == null || _link.stream == null)
            {
                LogManager.Instance.LogWarning("SendMessage {0} dropped, {1}:{2} is {3}", msg.msgId, ip, port, _state);
                return;
            }
            try
            {
                _link.stream.Write(frame, 0, frame.Length);
            }
            catch (Exception)
            {
                DropLocked(_link, TCPCONNECT_ERROR.SEND_ERROR, CONNECTING_FLAG.ON_TCPConnectError);
            }
        }
    }

    /// <summary>
    /// Moves the events the socket thread raised into mEvents.
    /// </summary>
    public virtual void Update(float deltaTime)
    {
        lock (_lock)
        {
            for (int i = 0; i < _raised.Count; i++)
            {
                if (!mEvents.Contains(_raised[i]))
                {
                    mEvents.Add(_raised[i]);
                }
            }
            _raised.Clear();
        }
    }

    /// <summary>
    /// Hands every received message, in arrival order, to messageProcessManager.
    /// </summary>
    public void ProcessMessage()
    {
        while (true)
        {
            Frame frame;
            lock (_lock)
            {
                if (_received.Count == 0)
                {
                    return;
                }
                frame = _received.Dequeue();
            }
            GTCPMessage msg = messageProcessManager.CreateMessage(frame.msgId);
            if (msg == null)
            {
                continue;
            }
            try
            {
                using (MemoryStream stream = new MemoryStream(frame.body))
                {
                    msg.ReadFromStream(stream);
                }
                messageProcessManager.ProcessMessage(msg);
            }
            catch (Exception e)
            {
                LogManager.Instance.LogError("ProcessMessage {0} failed: {1}", frame.msgId, e.ToString());
            }
        }
    }

    /// <summary>
    /// The whole frame of a message: header and body.
    /// </summary>
    public static byte[] Pack(GTCPMessage msg)
    {
        using (MemoryStream body = new MemoryStream())
        {
            msg.WriteToStream(body);
            int length = (int)body.Length;
            byte[] frame = new byte[HEADER_SIZE + length];
            frame[0] = (byte)(msg.msgId >> 8);
            frame[1] = (byte)msg.msgId;
            frame[2] = (byte)(length >> 24);
            frame[3] = (byte)(length >> 16);
            frame[4] = (byte)(length >> 8);
            frame[5] = (byte)length;
            Buffer.BlockCopy(body.GetBuffer(), 0, frame, HEADER_SIZE, length);
            return frame;
        }
    }

    /// <summary>
    /// Reads one frame, waiting for all its bytes however they are split. Returns its body, or null
    /// when the stream ends before a header starts.
    /// </summary>
    public static byte[] ReadFrame(Stream stream, out ushort msgId)
    {
        msgId = 0;
        byte[] header = new byte[HEADER_SIZE];
        int got = ReadFull(stream, header, HEADER_SIZE);
        if (got == 0)
        {
            return null;
        }
        if (got < HEADER_SIZE)
        {
            throw new EndOfStreamException("frame header cut short");
        }
        msgId = (ushort)((header[0] << 8) | header[1]);
        int length = (header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5];
        if (length < 0 || length > MAX_BODY_LENGTH)
        {
            throw new InvalidDataException("frame body length " + length);
        }
        byte[] body = new byte[length];
        if (ReadFull(stream, body, length) < length)
        {
            throw new EndOfStreamException("frame body cut short");
        }
        return body;
    }

    private static int ReadFull(Stream stream, byte[] buffer, int count)
    {
        int offset = 0;
        while (offset < count)
        {
            int n = stream.Read(buffer, offset, count - offset);
            if (n <= 0)
            {
                break;
            }
            offset += n;
        }
        return offset;
    }

    private void Run(Link link, string ip, int port)
    {
        TcpClient client = new TcpClient();
        try
        {
            client.NoDelay = true;
            client.Connect(ip, port);
        }
        catch (Exception)
        {
            client.Close();
            lock (_lock)
            {
                if (_link == link)
                {
                    _link = null;
                    _pending.Clear();
                    _state = CONNECTION_STATE.CONNECTFAIL;
                    errorCode = TCPCONNECT_ERROR.CONNECT_FAIL;
                    _raised.Add(CONNECTING_FLAG.ON_TCPConnectError);
                }
            }
            return;
        }

        NetworkStream stream;
        lock (_lock)
        {
            if (_link != link)
            {
                client.Close();
                return;
            }
            link.client = client;
            link.stream = stream = client.GetStream();
            _state = CONNECTION_STATE.CONNECTED;
            _raised.Add(CONNECTING_FLAG.ON_CONNECT);
            try
            {
                for (int i = 0; i < _pending.Count; i++)
                {
                    stream.Write(_pending[i], 0, _pending[i].Length);
                }
                _pending.Clear();
            }
            catch (Exception)
            {
                DropLocked(link, TCPCONNECT_ERROR.SEND_ERROR, CONNECTING_FLAG.ON_TCPConnectError);
                return;
            }
        }

        try
        {
            while (true)
            {
                ushort msgId;
                byte[] body = ReadFrame(stream, out msgId);
                lock (_lock)
                {
                    if (_link != link)
                    {
                        return;
                    }
                    if (body == null)
                    {
                        DropLocked(link, TCPCONNECT_ERROR.SERVER_DISCONNECT, CONNECTING_FLAG.ON_DISCONNECT);
                        return;
                    }
                    Frame frame = new Frame();
                    frame.msgId = msgId;
                    frame.body = body;
                    _received.Enqueue(frame);
                }
            }
        }
        catch (Exception)
        {
            lock (_lock)
            {
                DropLocked(link, TCPCONNECT_ERROR.RECV_ERROR, CONNECTING_FLAG.ON_TCPConnectError);
            }
        }
    }

    /// <summary>
    /// A link lost by itself (not closed here) raises its event; an old link is ignored.
    /// </summary>
    private void DropLocked(Link link, TCPCONNECT_ERROR error, CONNECTING_FLAG flag)
    {
        if (_link != link)
        {
            return;
        }
        CloseLink(link);
        _link = null;
        _pending.Clear();
        _state = CONNECTION_STATE.DISCONNECTED;
        errorCode = error;
        _raised.Add(flag);
    }

    private static void CloseLink(Link link)
    {
        if (link != null && link.client != null)
        {
            link.client.Close();
        }
    }
}
