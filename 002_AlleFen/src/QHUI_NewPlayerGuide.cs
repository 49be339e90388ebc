/*
 * Runs the new-player guide overlay. OpenGuide reads one guide row and, depending on its MaskType
 * number, does one of four things: hides the mask, masks the whole screen, tracks a city building
 * with the finger pointer, or places the highlight mask and tweens the finger to a position from
 * getMaskPos. A second panel, opened by OpenRewardInterface, lists a mission's reward items;
 * confirming it runs an optional callback and flies the items to flyWidgetPoint. Tip texts wait in
 * getItemList, and Update shows one floating label every half second while the reward panel is
 * closed. Update also repositions the finger each frame for building guides without a mask.
 * OnStart must run first, because the screen size it caches feeds every position conversion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class QHUI_NewPlayerGuide : UIBase
{
	/// <summary>
	/// By declaration order these members are 0 to 5, matching the raw numbers OpenGuide and
	/// getMaskPos test: 1 screen-edge position, 2 building, 3 explicit position, 4 full mask, 5
	/// building without a mask.
	/// </summary>
	public enum MaskType
	{
		NoneMask,
		ScreenMask,
		BuildingMask,
		NormalMask,
		AllMask,
		NoneMaskBuildingGuide,
	}
	//==============================================================
	// Editor Variables
	//==============================================================
	public UIWidget mWidGet;
	public TweenPosition mPointTween;
	public UILabel labelGuideDesc;
	public GameObject guideHead;
	public GameObject guideBack;
	/// <summary>
	/// Virtual UI size cached in OnStart from the UIRoot, with manualWidth for width and
	/// activeHeight for height; every viewport-to-local conversion uses these two fields.
	/// </summary>
	public int mScreenWidth;
	public int mScreenHeight;
	public bool isNoMaskGuide;
	public int buildingId;
	private SceneCityMain cityScript;
	private Camera UICamera;
	/// <summary>
	/// Last finger direction applied, or -1 before any; when the finger is shown after being
	/// hidden, the rotation tween is skipped if this direction is unchanged.
	/// </summary>
	private int currentFingerFoward = -1;
	public QH_Data_NewPlayerGuide mData; 
	public GameObject allMask; // 蒙板
	
	//领取物品界面
	public GameObject guideRewardObject;
	public UILabel guideRewardLabel;
	public UIButton ConfirmButton;
	public GameObject itemPrefab;
	public UIGrid guideRewardItemGrid;
	public UILabel rewardTipLabel;
	public UILabel showGetItemPrefab;
	public GameObject flyWidgetPoint;
	
	/// <summary>
	/// Queue of tip texts, first in first out, filled by AddGetItemTip and passed by reference to
	/// each reward item; Update drains it.
	/// </summary>
	private List<string> getItemList = new List<string>();
	
	/// <summary>
	/// Realtime moment after which the next tip may appear; the starting value of -1 lets the first
	/// tip show at once.
	/// </summary>
	float showSpacetime = -1f;
	public bool isopenGuide;
	private Action<QH_Data_NewPlayerGuide> callback;
	//==============================================================
	// Methods
	//==============================================================
	public override void OnStart()
	{
		Camera UICamera=UIManager.Instance.GetUICamera();
		mScreenWidth = UICamera.transform.parent.GetComponent<UIRoot>().manualWidth;
		mScreenHeight = UICamera.transform.parent.GetComponent<UIRoot>().activeHeight;

		base.OnStart();
	}

	/// <summary>
	/// 每帧跑的东西
	/// </summary> 
	void Update()
	{
		if(!guideRewardState()) //如果没有引导界面
		{
			// While the reward panel is open, tips wait; three queued tips then appear at t, t+0.5
			// and t+1.0 seconds of real time, unaffected by timeScale.
			if(getItemList.Count>0 && Time.realtimeSinceStartup>showSpacetime) //按时间每隔0.5s 弹出一个
			{
				string _value=getItemList[0];
				CreatShowItemLabel(_value);
				
				if(getItemList.Count>0){
					getItemList.RemoveAt(0);
				}
				showSpacetime=Time.realtimeSinceStartup+0.5f;
			}
		}
		if(isNoMaskGuide)
		{
			// Any row other than the maskless building guide switches tracking off for good, until
			// OpenGuide sets the flag again.
			if(mData==null || mData.MaskType!=5) // 如果不是无遮罩的建筑引导
			{
				isNoMaskGuide=false;
				return;
			}
			
			if(cityScript!=null)
			{
				Vector3 pos = cityScript.GetBuildingScript(buildingId).transform.position;
				pos = UIManager.Instance.sceneMainCamera.WorldToViewportPoint(pos);
				// Viewport coordinates run from 0 to 1 starting at the bottom left, while UI local
				// space is centred; with width 1280, a viewport x of 0.75 becomes 0.75*1280-640 =
				// 320. The halving is integer division.
				float x = pos.x * mScreenWidth - mScreenWidth / 2;
				float y = pos.y * mScreenHeight - mScreenHeight / 2;
				
				if(!TABLE.IsInvalid(mData.MaskOffset))
				{
					x += mData.MaskOffset.field1;
					y += mData.MaskOffset.field2;
				}
				
				mPointTween.transform.localPosition = new Vector3(x,y,0);
			}
		}
	}


	/// <summary>
	///创建的label用于显示获得的道具 
	/// </summary>
	/// <param name="_value">Value.</param>
	private void CreatShowItemLabel(string _value)
	{
		// The clone sits under the prefab's parent at its origin. It fades out for 0.4s after a
		// 0.9s delay while rising 120 units over 1.3s, so both tweens end together.
		UILabel showItemLabel=UnityEngine.Object.Instantiate(showGetItemPrefab) as UILabel; //创建/到了/物品道具
		showItemLabel.gameObject.SetActive(true);
		showItemLabel.transform.parent=showGetItemPrefab.transform.parent;
		showItemLabel.transform.localScale = Vector3.one;
		showItemLabel.transform.localPosition = Vector3.zero;
		showItemLabel.text=_value;
		
		TweenAlpha alpha =UITweener.Begin<TweenAlpha>(showItemLabel.gameObject, 0.4f);
		alpha.delay = 0.9f; //延时
		alpha.from = 1;
		alpha.to = 0;
		alpha.PlayForward();


		TweenPosition tp =UITweener.Begin<TweenPosition>(showItemLabel.gameObject, 1.3f); //1300ms 时间消失 缓慢的消失
		tp.from=showItemLabel.transform.localPosition;
		tp.to=new Vector3(tp.from.x,tp.from.y+120f,tp.from.z); // 位置向Y 移动120f
		tp.PlayForward(); // 播放
		
		// OnTweenFinish is bound by name with the label as its argument, so the label is destroyed
		// when the fade finishes.
		EventDelegate ed=new EventDelegate(this,"OnTweenFinish");
		ed.parameters[0]=new EventDelegate.Parameter(showItemLabel.gameObject);
		showItemLabel.GetComponent<TweenAlpha>().onFinished.Add(ed);
	}

	/// <summary>
	/// 动画结束的事件函数
	/// </summary>
	/// <param name="obj">Object.</param>
	public void OnTweenFinish(GameObject obj)
	{
		if(obj != null)
		{
			Destroy(obj);
		}
	}
	
	public void Reset()
	{
		mData = null;
		mWidGet.gameObject.SetActive(false);
		mPointTween.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// 全屏遮罩
	/// </summary>
	public void MaskAllScreen()
	{
		// Clearing the flag stops Update from moving the finger for a building guide that was
		// running before.
		isNoMaskGuide = false;
		mWidGet.gameObject.SetActive(true);
		mWidGet.GetComponent<MaskHitCheck>().size = Vector2.zero;
		labelGuideDesc.transform.parent.gameObject.SetActive(false);
		mPointTween.gameObject.SetActive(false); 
	}

	/// <summary>
	/// 全部Mask的界面
	/// </summary>
	public void MaskAllReward()
	{
		// Reparenting each item out of the grid lowers childCount by one per pass, which ends the
		// loop. Each item flies to flyWidgetPoint while shrinking and spinning, and is destroyed
		// when its position tween ends.
		while(guideRewardItemGrid.transform.childCount != 0)
		{
			GameObject go = guideRewardItemGrid.transform.GetChild(0).gameObject; //物品
			go.transform.parent = showGetItemPrefab.transform.parent;
			go.transform.localScale = Vector3.one;
			
			TweenPosition TP = UITweener.Begin<TweenPosition>(go, 0.9f);
			TP.from = go.transform.localPosition;
			TP.to = flyWidgetPoint.transform.localPosition;
			TP.method = UITweener.Method.EaseIn; //EaseIn 缓慢的进入
			TP.PlayForward(); // 播放动画
			
			TweenScale TS = UITweener.Begin<TweenScale>(go, 0.9f);
			TS.from = go.transform.localScale;
			TS.to = Vector3.zero;
			TS.PlayForward(); // 播放动画
			
			TweenRotation TR = UITweener.Begin<TweenRotation>(go, 0.5f);
			TR.from = Vector3.zero;
			TR.to = new Vector3(0,0,-360);
			TR.style = UITweener.Style.Loop;
			TR.PlayForward();
			
			EventDelegate ed = new EventDelegate(this,"OnTweenFinish");
			ed.parameters[0] = new EventDelegate.Parameter(go);
			go.GetComponent<TweenPosition>().onFinished.Add(ed);
		}
		// Closing the panel makes guideRewardState false, so Update starts showing queued tips
		// again.
		guideRewardObject.SetActive(false); // 关闭
	}

	// 检查是否是引导状态 如果是引导状态下提示的话就不用弹出
	public bool guideRewardState()
	{
		return guideRewardObject.activeSelf;
	}
	
	/// <summary>
	/// 奖励任务英雄升级之类的 展示能授的任务的奖励物品
	/// </summary>
	public void OpenRewardInterface(QH_Data_NewPlayerGuide data, bool _isopenGuide = false, Action<QH_Data_NewPlayerGuide> _callback = null)
	{
		mData = data;
		isopenGuide=_isopenGuide;
		callback = _callback;
		if(guideRewardObject != null)
		{
			guideRewardObject.SetActive(true);
		}
		
		// An unknown MissionID returns here with the panel already shown and no items or labels
		// changed.
		QH_Data_Mission mission = TableManager.Instance.TableMission.GetElement(data.MissionID);
		if(mission == null)
		{
			return;
		}
		
		rewardTipLabel.text= LanguageManager.GetValue("PlayerLevel.Mission_Title");
		if( mission.PropsRewards != null ) // 创建人物的奖励道具
		{
			for(int i=0;i<mission.PropsRewards.Count;i++)
			{
				GameObject go = UnityEngine.Object.Instantiate(itemPrefab) as GameObject;
				go.SetActive(true);
				go.transform.parent = guideRewardItemGrid.transform;
				go.transform.localScale = Vector3.one;
				
				QUUI_GuideRewardItem rewardItem = go.GetComponent<QUUI_GuideRewardItem>(); // 奖励道具列表
				if(rewardItem == null) continue;
				// Items whose prefab lacks QUUI_GuideRewardItem are still added to the grid, just
				// not filled.
				rewardItem.SetGuideReward(mission.PropsRewards[i],ref getItemList); // 创建奖励
				
			}
			
			// Laid out once, after all items have been parented.
			guideRewardItemGrid.Reposition();
		}
		
		guideRewardLabel.text = LanguageManager.GetValue(data.MissionDesc);
	}

	// 提示的话 将 提示的文本 放入到list             getItemList
	public void AddGetItemTip(string _value)
	{
		if(!string.IsNullOrEmpty(_value))
			getItemList.Add(_value); // 把获得的文本信息放入到显示列表
	}
	
	/// <summary>
	/// 获得物品点击事件
	/// </summary>
	public void guideRewardConfirm()
	{
		QH_Data_Mission mission=TableManager.Instance.TableMission.GetElement(mData.MissionID);
		// The callback runs only when the panel was opened with _isopenGuide true. It is cleared
		// either way, so it fires at most once per opening.
		if(isopenGuide && callback!=null)
		{
			callback(mData);
		}
		callback=null;
		RewardConfirm();
	}
	
	public void RewardConfirm()
	{
		MaskAllReward();
	}
	//==============================================================
	/// <summary>
	/// 新手引导界面
	/// </summary>
	/// <param name="data">Data.</param>
	public void OpenGuide(QH_Data_NewPlayerGuide data)
	{
		mData = data;
		isNoMaskGuide = false;
		
		// An empty description hides the whole speech box and skips placing the guide character.
		if(data.GuideDesc == string.Empty)
		{
			labelGuideDesc.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			labelGuideDesc.transform.parent.gameObject.SetActive(true);
			labelGuideDesc.text = LanguageManager.GetValue(data.GuideDesc);
			labelGuideDesc.transform.parent.localPosition = data.GuideDescPos.ToVector3();
			
			// 0 keeps the guide head and backing on the left; any other value moves them right and
			// turns them 180 degrees about Y to mirror them.
			if(data.GuidePeopleFoward == 0) //  原始为0
			{
				guideHead.transform.localPosition = new Vector3(-184,40,0);
				guideBack.transform.localPosition = new Vector3(-281,0,0);
				guideHead.transform.localEulerAngles = Vector3.zero;
				guideBack.transform.localEulerAngles = Vector3.zero;
			}
			else
			{
				guideHead.transform.localPosition = new Vector3(470,40,0);
				guideBack.transform.localPosition = new Vector3(569,0,0);
				guideHead.transform.localEulerAngles = new Vector3(0,180,0);
				guideBack.transform.localEulerAngles = new Vector3(0,180,0);
			}
		}
		
		// Type 0 still falls through to the mask-size step at the end; types 4 and 5 return before
		// it.
		if(data.MaskType == 0)
		{
			mWidGet.gameObject.SetActive(false);  // 模糊组件
			mPointTween.gameObject.SetActive(false); //手指组件
		}
		else
		{
			if(data.MaskType == 4)
			{
				MaskAllScreen();
				return ;
			}
			
			if(data.MaskType==5)
			{
				isNoMaskGuide=true;
				mWidGet.gameObject.SetActive(false);
				buildingId=int.Parse(mData.MaskParam); //获得建筑 是什么建筑
				// Without a scene object nothing is placed here, and Update only tracks the
				// building while cityScript is set.
				if(SceneManager.Instance.sceneAIObject != null)
				{
					mPointTween.gameObject.SetActive(true);
					cityScript=SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>();
					Vector3 pos = cityScript.GetBuildingScript(buildingId).transform.position;
					pos = UIManager.Instance.sceneMainCamera.WorldToViewportPoint(pos);
					
					float x = pos.x * mScreenWidth - mScreenWidth / 2;
					float y = pos.y * mScreenHeight - mScreenHeight / 2;
					
					if(!TABLE.IsInvalid(mData.MaskOffset))
					{
						x += mData.MaskOffset.field1;
						y += mData.MaskOffset.field2; //遮罩 偏移
					}
					mPointTween.transform.localPosition = new Vector3(x,y,0);
				}
				return;
			}
			mWidGet.gameObject.SetActive(true);
			Vector3 mPos = getMaskPos(data.MaskType,data.MaskParam);
			mWidGet.transform.localPosition = mPos;
			TweenRotation tw=mPointTween.transform.GetComponent<TweenRotation>();
			// A zero or invalid MaskSize hides the finger. If the finger is already visible it
			// always re-rotates and tweens from its current spot; if it was hidden it is shown and
			// rotated only when the direction changed.
			if(data.MaskSize.ToVector2()==Vector2.zero || TABLE.IsInvalid(data.MaskSize)) // 遮罩大小为零或无效时隐藏手指光标
			{
				mPointTween.gameObject.SetActive(false);
			}
			else if(mPointTween.gameObject.activeSelf)
			{
				if(!TABLE.IsInvalid(data.FingerFoward)) // 如果用于 FingerFoward
				{
					currentFingerFoward = data.FingerFoward; //手指对象
					tw.from=tw.transform.localEulerAngles;
					// FingerFoward counts quarter turns about Z; for example, 2 turns the finger
					// to 180 degrees.
					tw.to=new Vector3(0,0,data.FingerFoward * 90); //变换
					tw.tweenFactor=0; //变换系数
					tw.Play(true); //播放
				}
				
				mPointTween.from = mPointTween.transform.localPosition;
				mPointTween.to = mPos;
				// Resetting the factor to 0 restarts the tween from the new from value.
				mPointTween.tweenFactor = 0;
				mPointTween.Play(true);
			}
			else
			{
				mPointTween.gameObject.SetActive(true);
				
				if(currentFingerFoward != data.FingerFoward && !TABLE.IsInvalid(data.FingerFoward))
				{
					currentFingerFoward = data.FingerFoward;
					tw.from=tw.transform.localEulerAngles;
					tw.to=new Vector3(0,0,data.FingerFoward * 90);
					tw.tweenFactor=0;
					tw.Play(true);
				}
				
				mPointTween.from = mPointTween.transform.localPosition;
				mPointTween.to = mPos;
				mPointTween.tweenFactor = 0;
				mPointTween.Play(true);
			}
		}
		
		// 新手遮罩大小
		Vector2 maskSize = new Vector2(Mathf.FloorToInt(data.MaskSize.field1), Mathf.FloorToInt(data.MaskSize.field2));
		mWidGet.GetComponent<MaskHitCheck>().size = maskSize;
	}
	
	/// <summary>
	/// 获得引导要设置的位置
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="type">Mask type.</param>
	/// <param name="arg">Mask parameter.</param>
	private Vector3 getMaskPos(int type,string arg)
	{
		float x=0;
		float y=0;
		// Type 3 is an explicit "x:y" pair parsed with the invariant culture, so "100:-50" gives
		// (100, -50, 0) whatever the device locale.
		if(type==3)
		{
			string[] str=arg.Split(':'); //解析 后获得的 指定了 位置
			x = float.Parse(str[0], CultureInfo.InvariantCulture);
			y = float.Parse(str[1], CultureInfo.InvariantCulture);
			return new Vector3(x,y,0);
		}
		// Type 2 converts a building position the same way Update does, plus MaskOffset; without a
		// scene object it falls through and returns the origin.
		if(type==2 && SceneManager.Instance.sceneAIObject!=null)
		{
			int buildingId=int.Parse(arg); //获得建筑id
			SceneCityMain cityScript=SceneManager.Instance.sceneAIObject.GetComponent<SceneCityMain>();
			Vector3 pos = cityScript.GetBuildingScript(buildingId).transform.position;
			pos = UIManager.Instance.sceneMainCamera.WorldToViewportPoint(pos);
			
			x = pos.x * mScreenWidth - mScreenWidth / 2;
			y = pos.y * mScreenHeight - mScreenHeight / 2;
			if(!TABLE.IsInvalid(mData.MaskOffset))
			{
				x += mData.MaskOffset.field1;
				y += mData.MaskOffset.field2;
			}
		}
		// Type 1 is "side:distance,side:distance". An x side of 0 measures from the left edge and
		// anything else from the right; a y side of 0 measures from the top and anything else from
		// the bottom. For example, "0:100,1:60" at 1280x720 gives (-540, -300, 0).
		if(type==1)
		{
			string[] str=arg.Split(',');
			string[] xStr=str[0].Split(':');
			string[] yStr=str[1].Split(':');
			if(int.Parse(xStr[0])==0) //  原始数据 XX
			{
				x=-mScreenWidth/2+float.Parse(xStr[1], CultureInfo.InvariantCulture);
			}
			else
			{
				x=mScreenWidth/2-float.Parse(xStr[1], CultureInfo.InvariantCulture);
			}
			if(int.Parse(yStr[0])==0) // 原始值0
			{
				y =mScreenHeight/2-float.Parse(yStr[1], CultureInfo.InvariantCulture);
			}
			else
			{
				y=-mScreenHeight/2+float.Parse(yStr[1], CultureInfo.InvariantCulture);
			}
		}
		return new Vector3(x,y,0); // 设置位置
	}
	
	/// <summary>
	/// 黑色蒙板的组件显示！
	/// </summary>
	/// <param name="b"></param>
	public void SetAllMask(bool b)
	{
		allMask.SetActive(b);
	}
}
