/// <summary>
/// Contract for calling a function by name with loose arguments, with one method per result type:
/// none, string, bool, int, float or long.
/// </summary>
public interface IRuntimePlugin
{
    void CallFunctionNoReturn(string function, params object[] args);
    string CallFunctionReturnString(string function, params object[] args);
    bool CallFunctionReturnBool(string function, params object[] args);
    int CallFunctionReturnInt(string function, params object[] args);
    float CallFunctionReturnFloat(string function, params object[] args);
    long CallFunctionReturnLong(string function, params object[] args);
}
