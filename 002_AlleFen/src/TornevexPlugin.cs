/*
 * Bridges Unity calls to methods on the current Android activity, each named by a string, for
 * login, logout, payment, sharing, and level and item tracking. Callers get the component through
 * GetInstance, which finds it by GameObject name. Start caches the activity handle. On other
 * platforms every forwarding method logs an error instead of calling. Login results come back into
 * the three private callbacks, which relay them with SendMessage to eventReceiver under
 * configurable method names.
 */
using UnityEngine;

/// <summary>
/// The GameObject must be named "TornevexSdk", because GetInstance finds it by that name.
/// </summary>
[AddComponentMenu("TornevexSdk/Tornevex Sdk Plugin")]
public class TornevexPlugin : MonoBehaviour
{
    public static readonly string TornevexSdkGameObjectName = "TornevexSdk";

	/// <summary>
	/// Receives the login results. When it is unset, results are only logged.
	/// </summary>
	public GameObject eventReceiver;
	
	private AndroidJavaObject currentActivity;

	/// <summary>
	/// These defaults match method names in TornevexLogin, so that component's GameObject can act
	/// as the receiver.
	/// </summary>
	public string loginSuccessFunctionName = "OnLoginSuccess";

	public string loginFailFunctionName = "OnLoginFail";

	public string loginCancelFunctionName = "OnLoginCancel";

	public static TornevexPlugin GetInstance()
	{
		GameObject gameObject = GameObject.Find(TornevexSdkGameObjectName);
		if (!gameObject)
		{
			Debug.LogError("GameObject " + TornevexSdkGameObjectName + " not found.");
			// Returns null when the object is missing and also when it lacks this component,
			// logging an error in either case.
			return null;
		}
		TornevexPlugin plugin = gameObject.GetComponent<TornevexPlugin>();
		if (!plugin)
		{
			Debug.LogError("TornevexPlugin not found.");
		}
		return plugin;
	}

	private void Awake()
	{
		// A wrong name is only logged. The object still runs, but GetInstance will not find it.
		if (!TornevexSdkGameObjectName.Equals(name))
		{
			Debug.LogError("The gameObjet name must be " + TornevexSdkGameObjectName);
		}

		// Kept across scene loads so GetInstance keeps finding it.
		DontDestroyOnLoad (gameObject);
		
		// Registers a new TalkingDataPlugin with RuntimePlugin each time an instance wakes.
		RuntimePlugin.RegisterPlugin(new TalkingDataPlugin());
	}

	private void Start()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            // The using block disposes the Java class handle, while the activity object is kept in
            // currentActivity.
            using (AndroidJavaClass unityPlayerCls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                currentActivity = unityPlayerCls.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }
	}

	public void Login()
    {
        // On Android, a call before Start has run reads the activity handle here first.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (currentActivity == null) Start();
            currentActivity.Call("facebookLogin");
        }
        else
        {
            Debug.LogError("Login Tornevex need Android.");
        }
	}

	public void Logout()
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            // Needs Start to have run first, since only Login fills currentActivity itself.
            currentActivity.Call("logout");
        }
        else
        {
            Debug.LogError("Logout Tornevex need Android.");
        }
	}

	public void ChangeAccount()
	{
		// Order matters: the logout call is sent before the new login.
		Logout ();
		Login ();
	}

	public void SetUid(string uid)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("setUid", uid);
        }
        else
        {
            Debug.LogError("Tornevex setUid need Android.");
        }
	}

	public void Pay(string playerUid, string goodCode, string price, string playerName, int serverId, string cpOrderId, int goodId)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            // Arguments go across in this order, with serverId and goodId as int and the rest as
            // strings.
            currentActivity.Call("pay", playerUid, goodCode, price, playerName, serverId, cpOrderId, goodId);
        }
        else
        {
            Debug.LogError("Tornevex pay need Android.");
        }
	}

	public void ShareFacebook(string title, string description, string url)
	{
        RuntimeCommon.Log("ShareFacebook");
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("shareFB", title, description, url);
        }
        else
        {
            Debug.LogError("Tornevex share to facebook need Android.");
        }
	}

	public void StartLevel(string level)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("startLevel", level);
        }
        else
        {
            Debug.LogError("Tornevex need Android.");
        }
	}

	public void FailLevel(string level)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("failLevel", level);
        }
        else
        {
            Debug.LogError("Tornevex need Android.");
        }
	}

	public void FinishLevel(string level)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("finishLevel", level);
        }
        else
        {
            Debug.LogError("Tornevex need Android.");
        }
	}

	public void SetPlayerLevel(int level)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("setPlayerLevel", level);
        }
        else
        {
            Debug.LogError("Tornevex need Android.");
        }
	}

	public void Buy(string wpmc, int num, int yxb)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("buy", wpmc, num, yxb);
        }
        else
        {
            Debug.LogError("Tornevex Buy need Android.");
        }
	}

	public void Use(string wpmc, int num, int yxb)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("use", wpmc, num, yxb);
        }
        else
        {
            Debug.LogError("Tornevex Use need Android.");
        }
	}

	public void TutorialComplete(string uid, string playerName)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            currentActivity.Call("tutorialComplete", uid, playerName);
        }
        else
        {
            Debug.LogError("Tornevex Use need Android.");
        }
	}

	private void OnLoginSuccess(string data)
	{
		RuntimeCommon.Log("OnLoginSuccess. data: " + data);
		// If no receiver is set or the method name is empty, the result is dropped after logging.
		if(eventReceiver && !string.IsNullOrEmpty(loginSuccessFunctionName))
			eventReceiver.SendMessage(loginSuccessFunctionName, data);
	}
	
	private void OnLoginFail()
	{
		RuntimeCommon.Log("OnLoginFail.");
		// Sent without an argument, so the receiving method takes none.
		if(eventReceiver && !string.IsNullOrEmpty(loginFailFunctionName))
			eventReceiver.SendMessage(loginFailFunctionName);
	}	
	
	private void OnLoginCancel()
	{
		RuntimeCommon.Log("OnLoginCancel.");
		if(eventReceiver && !string.IsNullOrEmpty(loginCancelFunctionName))
			eventReceiver.SendMessage(loginCancelFunctionName);
	}	
}
