/// <summary>
/// The resultCode a server reply carries when the request succeeded; failures carry their own codes.
/// </summary>
public enum ErrorCode
{
	OK = 0,
}
