/*
 * Records every Unity log message into a static list through the registered callback. Once per
 * frame, and again on destroy, it appends the buffered lines to outLog.txt under the persistent
 * data path. The file is deleted at startup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class LogCollector : MonoBehaviour {

	private static List<string> _logs = new List<string>();
	private string _logpath;
	
	void Start () {
		_logpath = Application.persistentDataPath + "/outLog.txt";
		if(File.Exists(_logpath))
		{
			File.Delete(_logpath);
		}
		Application.RegisterLogCallback(HandleLog);

		Debug.Log("LogCollector start.");
	}

	void Update () {
		if(_logs.Count > 0)
		{
			// Writes from a snapshot and clears the list only after the write, so the file gets
			// each line once per flush.
			string[] currentLogs = _logs.ToArray();
			using(StreamWriter sw = new StreamWriter(_logpath, true, System.Text.Encoding.UTF8))
			{
				foreach(string output in currentLogs)
				{
					sw.WriteLine(output);
				}
			}
			
			_logs.Clear();
		}
	}
	
	void OnDestroy()
	{
		Update();
	}

	void HandleLog (string logString, string stackTrace, LogType type)
	{
		_logs.Add(logString);
	}
}
