/// <summary>
/// Carries values in and out of a coroutine, e.g. the loaded object back from a load routine.
/// </summary>
public class CoroutineParam
{
	public object param;
	public object param2;
}
