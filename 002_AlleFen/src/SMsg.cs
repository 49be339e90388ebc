/// <summary>
/// Result codes shared by the server messages, compared against their int resultCode.
/// </summary>
public class SMsg
{
	public class SMsgResultCode
	{
		public const int OK = (int)ErrorCode.OK;
	}
}
