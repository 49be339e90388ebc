/*
 * Runs a startup update screen. It fetches a version file from RuntimeCommon.HttpPath, then
 * downloads the program DLL into the persistent data folder when the local MD5 differs from the
 * server's ProgramMD5. It then calls the caller's EventRecieverData and destroys itself.
 * StartDownload creates the prefab and starts this chain of phases. Update drives the current
 * phase's downloader and shows its progress on the slider. On failure, ShowError gets the failed
 * phase's entry method as its callback. iPhone builds, or an empty HttpPath, skip straight to
 * finish.
 */
using UnityEngine;
using System.IO;

public class RuntimeDllDownload : MonoBehaviour
{
	public UILabel labelVersion;
	public UILabel labelCount;
	public GameObject normalRoot;
	public UILabel labelDescribe;
	public UISlider progressBar;
	public RTUI_Error errorRoot;
	[HideInInspector]
	public EventRecieverData eventData;
	
	public enum PHASE
	{
		NONE = 0,
		INITIALIZE = 1,
		DOWNLOAD_VERSION,
		DOWNLOAD_DLL,
		FINISH,
		OVER
	}

	/// <summary>
	/// Read-only record of a file's name, MD5 string and byte length, set once in the constructor.
	/// </summary>
	public class DownloadFileInfo
	{
		private string _md5;
		private long _length;
		private string _name;
		
		public DownloadFileInfo(string name, string md5, long length)
		{
			_name = name;
			_md5 = md5;
			_length = length;
		}

		public string md5 { get { return _md5; } }
		public long length { get { return _length; } }
		public string name {get {return _name; } }
	}
	
	/// <summary>
	/// Set by StartDownload to the newest instance.
	/// </summary>
	static public RuntimeDllDownload currentDownload = null;
	
	protected Download mDownload;
	protected DownloadFileUseBreakPoint mFileDownload;
	protected PHASE mPhase;
	protected float sliderValue;
	protected string currentMD5 = string.Empty;
	
	static public RuntimeDllDownload StartDownload(EventRecieverData eventData)
	{
		// Loads Resources/Runtime/DllDownload; the prefab must carry this component, or the next
		// lines have nothing to set up.
		GameObject resource = GameObject.Instantiate( Resources.Load("Runtime/DllDownload")) as GameObject;
		resource.name = "DllDownload";
		currentDownload = resource.GetComponent<RuntimeDllDownload>();
		currentDownload.eventData = eventData;
		currentDownload.OnStart();
		return currentDownload;
	}
	
	public void OnStart()
	{
		Phase_Initialize();
	}
	
	void Update()
	{
		// Shows the progress UI only while the error panel is hidden, checked every frame.
		normalRoot.SetActive(!errorRoot.isShowing);

		// INITIALIZE moves on to DOWNLOAD_VERSION within OnStart, so it needs no per-frame work;
		// FINISH and OVER have no case.
		switch(mPhase)
		{
		case PHASE.NONE:
			break;
		case PHASE.INITIALIZE:
			break;
		case PHASE.DOWNLOAD_VERSION:
			Update_Phase_DownloadVersion();
			break;
		case PHASE.DOWNLOAD_DLL:
			Update_Phase_DownloadDll();
			break;
		}
	}
	
	protected void ShowError(string title, string errorstring, string buttonname, RTUI_Error.CallBack yes)
	{
		// Hides the progress UI and hands the texts and the callback to the error panel.
		normalRoot.SetActive(false);
		
		errorRoot.SetData(title, errorstring, buttonname, yes);
	}
	
	protected void ReStart()
	{
	}
	
	protected void Normal()
	{
		normalRoot.SetActive(true);
	}
	
	public void OnClickErrorButton()
	{
		ReStart();
	}
	
	protected void Phase_Initialize()
	{
		mPhase = PHASE.INITIALIZE;
		Phase_DownloadVerisionConfig();
	}
	
	protected void Phase_DownloadVerisionConfig()
	{
		mPhase = PHASE.DOWNLOAD_VERSION;
		RuntimeCommon.Log(string.Format("Start Check Version : RuntimeCommon.HttpPath = {0}", RuntimeCommon.HttpPath));
		
		// No downloading on iPhone or without a server path.
		if( (Application.platform == RuntimePlatform.IPhonePlayer) || string.IsNullOrEmpty(RuntimeCommon.HttpPath) )
		{
			Phase_Finish();
			return;
		}
		
		string dataDownloadPath = Path.Combine(RuntimeCommon.HttpPath, RuntimeCommon.VersionFileName);
		
		RuntimeCommon.Log(string.Format("dataDownloadPath = {0}", dataDownloadPath ));
		
		// End_DownloadVerisionConfig gets the result, and Update_Phase_DownloadVersion calls
		// update on this request each frame.
		mDownload = new Download(dataDownloadPath, End_DownloadVerisionConfig);
	}
	
	protected void Update_Phase_DownloadVersion()
	{
		if(mDownload != null)
		{
			mDownload.update();		
			
			// Checked again because End_DownloadVerisionConfig sets mDownload to null on success;
			// the slider then keeps its last value.
			if(mDownload != null)
			{
				sliderValue = mDownload.Percent;
			}
			
			progressBar.value = sliderValue;
			
			labelCount.text = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CHECKVERSION,"Start Check Version");
		}
	}
	
	protected void End_DownloadVerisionConfig( bool succed, byte[] buffer, string error)
	{
		if(!succed)
		{
			string title = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CHECKVERSION_ERROR, "CheckVersion Failed");
			string errorDescribe = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TEXT_CHECKVERSION_ERROR, "Please Retry");
			string buttonName = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.BUTTON_CHECKVERSION_ERROR, "Retry");
			
			Debug.LogError(string.Format("End_DownloadVerisionConfig Error exception = {0}", error));
			
			// The retry callback enters Phase_DownloadVerisionConfig again, which creates a new
			// request.
			ShowError(title,errorDescribe,buttonName,Phase_DownloadVerisionConfig);
			
			return;
		}
		
		if(mDownload != null)
		{
			mDownload.Destroy();
			mDownload = null;
		}
		
		// The version buffer fills VersionConfig, which later gives VersionCode for the label and
		// ProgramMD5 for the DLL check.
		VersionConfig.Initialize(buffer);

		labelVersion.text = string.Format("{0}", VersionConfig.GetString("VersionCode",string.Empty));

		if( (Application.platform == RuntimePlatform.IPhonePlayer) || string.IsNullOrEmpty(RuntimeCommon.HttpPath) )
		{
			Phase_Finish();
			return;
		}
		
		Phase_DownloadDll();
	}
	
	protected void Phase_DownloadDll()
	{
		mPhase = PHASE.DOWNLOAD_DLL;
		
		string localfilepath = Path.Combine(RuntimeCommon.PersistentDataDllPath, RuntimeCommon.DllFileName);
		string localmd5 = string.Empty;
		long filelength = 0;
		bool checkLocalFile = true;
		
		string servermd5 = VersionConfig.GetString("ProgramMD5",string.Empty);
		
		// With no server MD5 there is nothing to compare, so no download happens.
		if(string.IsNullOrEmpty(servermd5))
		{
			checkLocalFile = false;
		}
		else
		{
			// A download stays needed when the local file can't be hashed or its MD5 differs; only
			// a matching, non-empty MD5 clears the need.
			if( RuntimeCommon.GetMD5HashFromFile(localfilepath,ref localmd5,ref filelength) )
			{
				RuntimeCommon.Log( string.Format("localmd5 = {0}", localmd5 ));
				if( !string.IsNullOrEmpty(localmd5) && localmd5 == servermd5 )
				{
					checkLocalFile = false;
				}
			}
		}
		
		// Downloads only when DebugConfig.isDynamicDLL is on and the local copy is missing or out
		// of date.
		if(!DebugConfig.isDynamicDLL || !checkLocalFile)
		{
			Phase_Finish();
			return;
		}
		
		string fileName = RuntimeCommon.DllFileName;
		// The file goes to the persistent DLL folder under the same name that the MD5 check above
		// reads.
		string httpFileName = RuntimeCommon.HttpPath + "/DLL/" + fileName;
		string localFilepath = RuntimeCommon.PersistentDataDllPath;
		long startPoint = 0;
		long speed = 1;
		
		if (mFileDownload != null)
		{
			// Drops any earlier downloader, for example from a retry, before the new one replaces
			// it.
			mFileDownload.Destroy();
			mFileDownload = null;
		}
		
		mFileDownload = new DownloadFileUseBreakPoint(httpFileName, localFilepath, fileName, EndDownloadDll, startPoint, speed);
	}
	
	protected void Update_Phase_DownloadDll()
	{
		if(mFileDownload != null)
		{
			mFileDownload.OnUpdate();
			
			// Checked again in case the completion callback cleared mFileDownload during OnUpdate.
			if(mFileDownload != null)
			{
				sliderValue = mFileDownload.percent;
			}
			
			progressBar.value = sliderValue;
			
			string prefix = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CHECKDLLVERSION,"Downloading DLL");
			labelCount.text = prefix;
		}
	}
	
	public void EndDownloadDll(bool succeed, string fileName, byte[] buffer, string error)
	{
		if(!succeed)
		{
			string title = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CHECKDLLVERSION_ERROR, "Download Dll Failed");
			string errorDescribe = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TEXT_CHECKDLLVERSION_ERROR, "Please Retry");
			string buttonName = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.BUTTON_CHECKDLLVERSION_ERROR,"Reconnect");
			
			Debug.LogError(string.Format("Error Exception = {1},  Downloading ({0}) Failed",fileName,error));
			
			ShowError(title,errorDescribe,buttonName,Phase_DownloadDll);
			
			return;
		}

		string servermd5 = VersionConfig.GetString("ProgramMD5",string.Empty);
		string localmd5 = string.Empty;
		long filelength = 0;
		string localfilepath = Path.Combine(RuntimeCommon.PersistentDataDllPath, RuntimeCommon.DllFileName);
		// Checks the new file against the server MD5. A mismatch, or a file that can't be hashed,
		// deletes the file, so a retry downloads it again.
		if( !RuntimeCommon.GetMD5HashFromFile(localfilepath,ref localmd5,ref filelength) || localmd5 != servermd5 )
		{
			if(File.Exists(localfilepath))
			{
				File.Delete(localfilepath);
			}
			
			string title = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TITLE_CHECKDLLVERSION_ERROR, "Download Dll Failed");
			string errorDescribe = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.TEXT_CHECKDLLVERSION_ERROR, "Please Retry");
			string buttonName = RuntimeLanguageConfig.GetString(RuntimeLanguageConfig.BUTTON_CHECKDLLVERSION_ERROR,"Reconnect");
			
			Debug.LogError(string.Format("Downloaded ({0}) md5 = {1} does not match {2}",fileName,localmd5,servermd5));
			
			ShowError(title,errorDescribe,buttonName,Phase_DownloadDll);
			
			return;
		}

		Phase_Finish();
	}

	protected void Phase_Finish()
	{
		mPhase = PHASE.FINISH;
		
		// The callback given to StartDownload runs before the object is destroyed.
		if (eventData != null)
		{
			eventData.Call();
		}
		
		// GameObject.Destroy acts at the end of the frame, so the rest of the current call still
		// runs.
		GameObject.Destroy(gameObject);
	}
}
