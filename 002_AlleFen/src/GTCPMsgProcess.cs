/*
 * Base class for groups of message handlers. Initialize clears the registrations of the register
 * stored before, stores the new one, and calls Initialize_impl so a subclass can register its
 * handlers there. Until Initialize has run, the register and notify helpers log an error and do
 * nothing. GetMessage<T> casts a message to a given type, logging and returning null on a null or
 * wrong-typed message.
 */
using System;

public class GTCPMsgProcess
{
	private IMsgProcessRegister _msgProcessRegister;

	public GTCPMsgProcess()
	{

	}

    public static T GetMessage<T>(GTCPMessage message) where T : GTCPMessage
    {
        if (message == null || (message is T) == false)
        {
            LogManager.Instance.LogError("msg is invalid " + message);
            return null;
        }

        return message as T;
    }

	public void Initialize(IMsgProcessRegister msgProcessRegister )
	{
        // Runs before the new register is stored, so it clears the old one. On the first call
        // nothing is stored yet and it returns at once.
        UnregAllMessageProcess();
		
		_msgProcessRegister = msgProcessRegister;
		
		Initialize_impl();
	}

    protected virtual void Initialize_impl()
    {
    }

    protected void RegMsgProcess(ushort msgId, Type type, OnMsgProcess process)
    {
        if (_msgProcessRegister == null )
        {
			LogManager.Instance.LogError("消息注册器没有初始化");
			return;
		}

		_msgProcessRegister.RegMsgProcess(msgId, type, process);
    }

    protected void UnregMsgProcess(ushort msgId)
    {
        if (_msgProcessRegister == null)
        {
			LogManager.Instance.LogError("消息注册器没有初始化");
			return;
		}

		_msgProcessRegister.UnregMsgProcess(msgId);
    }

    protected void UnregAllMessageProcess()
    {
        if (_msgProcessRegister == null)
        {
            return;
        }

        _msgProcessRegister.UnregAllMsgProcess();
    }

    public void AddMsgNotify(ushort msgId, OnMsgProcess process)
    {
        if (_msgProcessRegister == null)
        {
            LogManager.Instance.LogError("消息注册器没有初始化");
            return;
        }

        _msgProcessRegister.AddNotify(msgId, process);

    }

    public void DeleteMsgNotify(ushort msgId, OnMsgProcess process)
    {
        if (_msgProcessRegister == null)
        {
            LogManager.Instance.LogError("消息注册器没有初始化");
            return;
        }

        _msgProcessRegister.DeleteNotify(msgId, process);

    }
}
