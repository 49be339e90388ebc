/*
 * Forwards named function calls to every registered managed plugin, then to the current Android
 * activity through JNI. Arguments are converted to strings before the Java call. The Java method
 * is chosen by the return type the caller wants, as in CallFunctionReturnInt. Results from managed
 * plugins are discarded, and the returned value comes only from the Java call. If that call
 * throws, a warning is logged and the type's default (empty string, false or zero) is returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RuntimePlugin
{
    /// <summary>
    /// Plugins are called in registration order. Nothing removes them, and registering the same
    /// plugin twice makes it run twice per call.
    /// </summary>
    private static List<IRuntimePlugin> m_Plugins = new List<IRuntimePlugin>();

	/// <summary>
	/// Looks up the UnityPlayer's current activity and invokes a Java method on it. Both JNI
	/// wrappers are disposed after each call.
	/// </summary>
	private static void U3dNdCall(string methodName, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call(methodName, args);
			}
		}
	}

	private static T U3dNdCall<T>(string methodName, params object[] args){
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
				return jo.Call<T>(methodName, args);
			}
		}
    }

    public static void RegisterPlugin(IRuntimePlugin plugin)
    {
        m_Plugins.Add(plugin);
    }

    /// <summary>
    /// Bools become lowercase "true" or "false", because bool.ToString gives "True" or "False".
    /// Other values use ToString, so floats follow the current culture's number format.
    /// </summary>
    private static string[] getStringsByObjects(params object[] args)
    {
        List<string> list = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] is bool)
            {
                list.Add((bool)args[i] == true ? "true" : "false");
            }
            else
            {
                list.Add(args[i].ToString());
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Maps each argument to a type code: int 0, float 1, double 2, long 3, bool 4, string 5. Any
    /// other type throws.
    /// </summary>
    private static int[] getTypesByObjects(params object[] args)
    {
        List<int> types = new List<int>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] is int)
            {
                types.Add(0);
            }
            else if (args[i] is float)
            {
                types.Add(1);
            }
            else if (args[i] is double)
            {
                types.Add(2);
            }
            else if (args[i] is long)
            {
                types.Add(3);
            }
            else if (args[i] is bool)
            {
                types.Add(4);
            }
            else if (args[i] is string)
            {
                types.Add(5);
            }
            else
            {
                throw new Exception(string.Format("不支持此类型  {0}", args[i].GetType().ToString()));
            }
        }
        return types.ToArray();
    }

    /// <summary>
    /// Managed plugins run first and outside the try block. An exception from one of them therefore
    /// reaches the caller, and the Java call is skipped.
    /// </summary>
    public static void CallFunctionNoReturn(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionNoReturn(function, args);
        }

        try
        {
			// The Java side receives the function name and one string array holding all the
			// converted arguments.
			U3dNdCall("CallFunctionNoReturn", function, getStringsByObjects(args));
        }
        catch (Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
    }

    /// <summary>
    /// Follows the same sequence as CallFunctionNoReturn. The value from each managed plugin is
    /// ignored, and an empty string is returned if the Java call fails.
    /// </summary>
    public static string CallFunctionReturnString(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionReturnString(function, args);
        }

        string result = string.Empty;
        try
        {
			result = U3dNdCall<string> ("CallFunctionReturnString", function, getStringsByObjects(args));
        }
        catch (Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
        return result;
    }

    public static bool CallFunctionReturnBool(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionReturnBool(function, args);
        }

        bool result = false;
        try
        {
			result = U3dNdCall<bool>("CallFunctionReturnBool", function, getStringsByObjects(args));
        }
        catch (Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
        return result;
    }

    public static int CallFunctionReturnInt(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionReturnInt(function, args);
        }

        int result = 0;
        try
        {
			result = U3dNdCall<int>("CallFunctionReturnInt", function, getStringsByObjects(args));
        }
        catch(Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
        return result;
    }

    public static float CallFunctionReturnFloat(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionReturnFloat(function, args);
        }

        float result = 0;
        try
        {
			result = U3dNdCall<float>("CallFunctionReturnFloat", function, getStringsByObjects(args));
        }
        catch (Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
        return result;
    }

    public static long CallFunctionReturnLong(string function, params object[] args)
    {
        foreach (IRuntimePlugin plugin in m_Plugins)
        {
            plugin.CallFunctionReturnLong(function, args);
        }

        long result = 0;
        try
        {
			result = U3dNdCall<long>("CallFunctionReturnLong", function, getStringsByObjects(args));
        }
        catch (Exception e)
        {
            RuntimeCommon.LogWarning("Call function " + function + " failed. " + e.Message);
        }
        return result;
    }
}
