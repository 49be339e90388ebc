/*
 * Checks the client's TCP layer against a real loopback socket and its message dispatcher on its
 * own. The socket test sends a register request and reads its frame on the server side: a two-byte
 * message id, then a four-byte body length, both big-endian, then the body. It answers with a
 * frame built the same way, written in two parts, and checks that the client waits for the whole
 * frame before it calls the handler. The dispatcher test shows what a message id does before and
 * after it is registered.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using soldaNia.mProject.centerServer.protos;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Drives the client by hand until done() is true: each round reads incoming messages, advances
    /// the client's update by 0.02 seconds and sleeps 5 ms, and the test fails once 5000 ms have
    /// passed.
    /// </summary>
    static void Pump(GTCPConnectionClient client, Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.ElapsedMilliseconds < 5000, "timed out");
            client.ProcessMessage();
            client.Update(0.02f);
            Thread.Sleep(5);
        }
    }

    [Fact]
    public void FrameGoesOutAndComesBackSplit()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // client to dial.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        GTCPConnectionClient client = new GTCPConnectionClient();
        NSM_Center_Register received = null;
        // Without this registration, id 704 would not be turned into a message, as ProcessorRules
        // shows, so received would stay null.
        client.messageProcessManager.RegMsgProcess(704, typeof(NSM_Center_Register), m => received = (NSM_Center_Register)m);

        Assert.True(client.Connect("127.0.0.1", port));
        using (TcpClient server = listener.AcceptTcpClient())
        {
            NetworkStream stream = server.GetStream();
            // Connect only starts the connection; the ON_CONNECT event is raised during pumping.
            Pump(client, () => client.mEvents.Contains(CONNECTING_FLAG.ON_CONNECT));
            Assert.Equal(CONNECTION_STATE.CONNECTED, client.state);

            NCM_Center_Register request = new NCM_Center_Register();
            request.msg.action = Cm_Register.Action.REGISTER;
            request.msg.playerName = Encoding.UTF8.GetBytes("liubei");
            client.SendMessage(request);

            // ReadFull is used because one Read can return fewer bytes than asked for.
            byte[] header = ReadFull(stream, GTCPConnectionClient.HEADER_SIZE);
            Assert.Equal(703, (header[0] << 8) | header[1]);
            // Example: a 10-byte body gives header bytes 2 to 5 as 0, 0, 0, 10, so length is 10.
            int length = (header[2] << 24) | (header[3] << 16) | (header[4] << 8) | header[5];
            byte[] body = ReadFull(stream, length);
            Cm_Register sent = RecvMessageBuilder.Deserialize<Cm_Register>(new MemoryStream(body));
            Assert.Equal("liubei", Encoding.UTF8.GetString(sent.playerName));

            Sm_Register answer = new Sm_Register();
            answer.result = Sm_Register.Result.CONFLICT;
            answer.playerId = Encoding.UTF8.GetBytes("p1");
            NSM_Center_Register reply = new NSM_Center_Register();
            reply.msg = answer;
            byte[] frame = Pack(reply, answer);
            // Only four bytes go out first: the id and half the length, so the client cannot know
            // the body size yet.
            stream.Write(frame, 0, 4);
            stream.Flush();
            Thread.Sleep(50);
            // One processing pass on the partial frame must not deliver a message, which received
            // still being null confirms.
            client.ProcessMessage();
            Assert.Null(received);
            stream.Write(frame, 4, frame.Length - 4);
            Pump(client, () => received != null);
            Assert.Equal(Sm_Register.Result.CONFLICT, received.msg.result);
            Assert.Equal("p1", Encoding.UTF8.GetString(received.msg.playerId));
        }
        // Leaving the using block closes the server socket, so the client must report a disconnect
        // caused by the server.
        Pump(client, () => client.mEvents.Contains(CONNECTING_FLAG.ON_DISCONNECT));
        Assert.Equal(TCPCONNECT_ERROR.SERVER_DISCONNECT, client.errorCode);
        client.LogOut();
        listener.Stop();
    }

    static byte[] ReadFull(Stream stream, int count)
    {
        byte[] buffer = new byte[count];
        int got = 0;
        while (got < count)
        {
            int n = stream.Read(buffer, got, count - got);
            // A read of 0 bytes means the peer closed the stream before count bytes arrived.
            Assert.True(n > 0, "stream ended");
            got += n;
        }
        return buffer;
    }

    /// <summary>
    /// Builds a frame in the layout the client reads, with the id from the wrapper and the
    /// serialized body after a 6-byte header.
    /// </summary>
    static byte[] Pack(GTCPMessage wrapper, Sm_Register body)
    {
        byte[] bytes;
        using (MemoryStream bodyStream = new MemoryStream())
        {
            SendMessageBuilder.Serialize(body, bodyStream);
            bytes = bodyStream.ToArray();
        }
        byte[] frame = new byte[6 + bytes.Length];
        // Each cast keeps the low 8 bits; for id 704 the two bytes are 0x02 and 0xC0.
        frame[0] = (byte)(wrapper.msgId >> 8);
        frame[1] = (byte)wrapper.msgId;
        frame[2] = (byte)(bytes.Length >> 24);
        frame[3] = (byte)(bytes.Length >> 16);
        frame[4] = (byte)(bytes.Length >> 8);
        frame[5] = (byte)bytes.Length;
        bytes.CopyTo(frame, 6);
        return frame;
    }

    [Fact]
    public void ProcessorRules()
    {
        GTCPMessageProcessManager manager = new GTCPMessageProcessManager();
        int handled = 0;
        int heard = 0;
        OnMsgProcess listener = m => heard++;

        // Before registration, id 704 yields no message, a listener cannot be added, and
        // processing calls nothing.
        Assert.Null(manager.CreateMessage(704));
        Assert.False(manager.AddNotify(704, listener));
        manager.ProcessMessage(new NSM_Center_Register());
        Assert.Equal(0, handled);

        manager.RegMsgProcess(704, typeof(NSM_Center_Register), m => handled++);
        Assert.IsType<NSM_Center_Register>(manager.CreateMessage(704));
        Assert.True(manager.AddNotify(704, listener));
        // Adding the same listener twice reports true both times, yet the final count of one shows
        // it is called only once.
        Assert.True(manager.AddNotify(704, listener));

        // A message of another type carrying id 704 reaches neither the handler nor the listener.
        NSM_Center_Auth wrongType = new NSM_Center_Auth();
        wrongType.msgId = 704;
        manager.ProcessMessage(wrongType);
        Assert.Equal(0, handled);

        manager.ProcessMessage(new NSM_Center_Register());
        Assert.Equal(1, handled);
        Assert.Equal(1, heard);
    }
}
