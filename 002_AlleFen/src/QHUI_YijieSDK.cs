/// <summary>
/// Login window of the Yijie channel; YijieLogin beside it does the channel's steps and the
/// accounts are those of QHUI_QHSDK.
/// </summary>
public class QHUI_YijieSDK : QHUI_QHSDK
{
}
