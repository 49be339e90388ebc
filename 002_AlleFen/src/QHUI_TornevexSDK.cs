/// <summary>
/// Login window of the Tornevex channel; TornevexLogin beside it does the channel's steps and the
/// accounts are those of QHUI_QHSDK.
/// </summary>
public class QHUI_TornevexSDK : QHUI_QHSDK
{
}
