/*
 * Shows a notice window whose text is downloaded when the window starts. OnStart localizes the
 * title and close labels once. StartGetData then shows a connecting prompt and creates a Download
 * for the configured notice URL. Update advances that request every frame until GetDataResult
 * receives the bytes, clears the prompt and fills the scrollable label. Links in the notice are
 * handled two ways: a click on the label copies the URL under the pointer, and a click on
 * tabCollider opens it in a browser. The connecting prompt keyed "QHUI_NOTICE" is also removed on
 * disable and on destroy.
 */
using System;
using UnityEngine;

/// <summary>
/// ui窗口.
/// </summary>
public class QHUI_Notice : UIBase
{
	public UILabel	labelTitle;
	public UILabel	labelDescribe;
	public UILabel	labelClose;

	public UIScrollView	viewDescribe;
	public GameObject	tabCollider;

	/// <summary>
	/// While set, Update calls its update method every frame; StartGetData assigns it and
	/// GetDataResult destroys it.
	/// </summary>
	public Download mRequest;
	/// <summary>
	/// Gate for OnClickClose: the close click is ignored while this is false.
	/// </summary>
	protected bool isDone;
	

	
	public override void OnStart ()
	{
		if (!isUIInitialized)
		{
			this.labelTitle.text    		= LanguageManager.GetValue("QHSDK.NoticeTitle");
			this.labelClose.text    		= LanguageManager.GetValue("SDK.Text_Confirm");
			this.labelDescribe.text 		= string.Empty;

			// Adds the drag component only if it is missing, so repeated starts do not stack
			// duplicates; it lets drags on the label move the notice scroll view.
			if (labelDescribe.gameObject.GetComponent<UIDragScrollView>() == null)
				labelDescribe.gameObject.AddComponent<UIDragScrollView>();
		}

		isDone = true;
		this.StartGetData();

		base.OnStart();
		YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_START_APP);

		// Assigned with = on every start, so only one click handler is ever attached to the label.
		UIEventListener.Get(labelDescribe.gameObject).onClick = CopyButton;
	}

	private void CopyButton(GameObject _obj)
	{
		if(labelDescribe != null) 
		{
			// UICamera.lastHit is the raycast of the current click, so this finds the link under
			// the tap; plain text gives an empty string and nothing is copied.
			string url = labelDescribe.GetUrlAtPosition(UICamera.lastHit.point);
			if (!string.IsNullOrEmpty(url))
			{
				UIManager.Instance.PushPrompt(LanguageManager.GetValue("PlayerInfo_ContactGM_Copy"));
				YijieSdkPlugin.GetInstance().CopyText(url);
			}
		}
	}
	
	public void Update()
	{
		if(mRequest!= null)
		{
			mRequest.update();
		}
		else
		{
			mRequest = null;
		}

		if(Input.GetMouseButtonDown(0) && UICamera.hoveredObject == tabCollider)
		{
			string url = labelDescribe.GetUrlAtPosition(UICamera.lastHit.point);
            if (!string.IsNullOrEmpty(url))
            {
                Application.OpenURL(url);
            }
		}
	}
	
	public void OnDestroy()
	{
		NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_NOTICE");
	}
	
	public override void OnDisable()
	{
		NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_NOTICE");
	}
	
	/// <summary>
	/// 获取公告数据
	/// </summary>
	protected void StartGetData(params object[] objs)
	{
		NetPromptManager.Instance.AddConnectingPrompt("QHUI_NOTICE");
		// The local game config entry is passed as the second argument, next to the runtime notice
		// URL key.
		string urlStr = RuntimeConfig.GetString(RuntimeConfig.NoticeUrl, LocalGameConfig.GetStringValue("Notice.String"));
		RuntimeCommon.Log("notice url: " + urlStr);
		// The new request is kept in mRequest so Update can drive it, and GetDataResult is its
		// completion callback.
		mRequest = new Download(urlStr, GetDataResult);
	}
	
	/// <summary>
	/// 获取公告数据的结果回调
	/// </summary>
	public void GetDataResult(bool succeed, byte[] data, string error)
	{
		// The request is destroyed and the prompt removed before the result is checked, so both
		// happen on success and on failure.
		mRequest.Destroy();
		NetPromptManager.Instance.RemoveConnectingPrompt("QHUI_NOTICE");

		// Any non-empty error text counts as a failure even when succeed is true; on failure the
		// label keeps its current text.
		if(!succeed || error != string.Empty)  // Error
		{
			RuntimeCommon.LogWarning("Download notice failed. error: " + error);
			return;
		}
		else
		{
			string noticeStr = RuntimeCommon.GetStringByBuffer(data);
			// Tabs are widened to four spaces before display, e.g. "a\tb" becomes "a    b".
			labelDescribe.text = noticeStr.Replace("\t", "    ");
			PlatformLogger.Log(PlatformLogger.LogCode.LOAD_NOTICE_SUCCED);

			// 重置滚动条
			viewDescribe.ResetPosition();
		}
		
		isDone = true;
	}
	
	/// <summary>
	/// 获取公告数据失败细节
	/// </summary>
	protected void GetDataFailed()
	{
		// The retry button calls StartGetData again, which is why that method takes params
		// object[].
		SecondConfirmData.ButtonData _buttonData = new SecondConfirmData.ButtonData(RESOURCE_TYPE.NONE, LanguageManager.GetValue("QHSDK.NoticeRestart"), 0, StartGetData);

		SecondConfirmData tipData = new SecondConfirmData(string.Empty, LanguageManager.GetValue("QHSDK.Error.Connection"), _buttonData);;
		UIManager.Instance.OpenSecondConfirmWindow(tipData, SHOW_EFFECT.NONE);
	}
	
	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	public void OnClickClose()
	{
		if(!isDone) return;
		UIManager.Instance.CloseUIWindow(UITYPE.NOTICE);

		YijieSdkPlugin.GetInstance().tdat_onCustEvent(YijieSdkPlugin.EVENT_CLICK_CLOSE_NOTICE);
	}
}
