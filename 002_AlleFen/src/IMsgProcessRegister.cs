/// <summary>
/// Handler contract that maps message ids to a message type and handler, with extra notify
/// listeners and creation of messages by id.
/// </summary>
public delegate void OnMsgProcess(GTCPMessage message);

public interface IMsgProcessRegister
{
    void RegMsgProcess(ushort msgId, System.Type type, OnMsgProcess process);
    void UnregMsgProcess(ushort msgId);
    void UnregAllMsgProcess();
    bool AddNotify(ushort msgId, OnMsgProcess notify);
    void DeleteNotify(ushort msgId, OnMsgProcess notify);
    GTCPMessage CreateMessage(ushort msgId);
}
