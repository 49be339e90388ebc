/*
 * Drives one hero portrait tile. SetData resolves the hero's table row, and Refresh then draws one
 * of three tiles: an empty tile, a fragment tile, or a full tile with quality frame, type icon and
 * level. After that, ResetEffect clears the overlays. Helpers such as SetDead, SetHp, DarkHead and
 * SetRecommend switch optional child objects, mostly behind null checks, so a prefab may leave
 * them out. Clicks are passed on with SendMessage to the receiver stored by SetEvent. MoveTo and
 * FadeSelf animate the tile, and a finished fade destroys it once OnStart has hooked DestroySelf
 * to the alpha tween.
 */
using UnityEngine;

public class QHUI_HeroHead:UIBase
{
	public UISprite spriteHead;
	public UISprite spriteQuality;
	public TweenPosition mTweenPos;
	public TweenAlpha mTweenAlpha;
	public UISprite[] starList;
	public UILabel labelLevel;
	public QH_Grid mGrid;
	public bool isFragment;                                 //是不是碎片的标记
	public GameObject spriteFragment;
	public UISprite spriteHeroType;
	public GameObject markPoint;
	public GameObject NoMarkHeroPoint;
	public UIProgressBar hpBar;
	public UILabel deadMark;
	public bool isDead;
	public bool isMysterious;
	public bool isLeagueBoss;
	public GameObject Recommend;      //推荐标记
	public bool isRecommend;
	public bool isNoHero;
	public GameObject countryMatchEffect; // 势力匹配英雄头像特效
	public SData_Hero sHeroData;         //英雄数据 
	public QH_Data_HeroBase tableData;     //英雄表数据
	/// <summary>
	/// Display variant, set only through the two-argument SetData; RefreshType hides the level
	/// badge when it is Simple.
	/// </summary>
	protected UI_HeroHead_Type mType;

	
	/// <summary>
	/// Click target filled by SetEvent; it starts with no receiver and an empty method name, so
	/// OnClick does nothing until SetEvent is called.
	/// </summary>
	protected EventRecieverData mEventData = new EventRecieverData(null,string.Empty);

	public override void OnStart()
	{
		if(mTweenAlpha!=null)
		{
			// The delegate binds DestroySelf by method name, so renaming that method silently
			// stops the tile from removing itself after a fade.
			mTweenAlpha.onFinished.Add(new EventDelegate(this,"DestroySelf"));
		}
		mGrid.gameObject.SetActive(false);
		base.OnStart ();
	}

	public void SetData(SData_Hero heroData,UI_HeroHead_Type type){
		// The type must be stored before the call below, because Refresh reads it through
		// RefreshType.
		mType = type;
		SetData(heroData);
	}

	public void SetData(SData_Hero heroData)
	{
		sHeroData = heroData;
		if(heroData!=null)
		{
			// When heroData is null, tableData is cleared, so Refresh draws an empty tile.
			tableData = TableManager.Instance.TableHeroBase.GetElement(heroData.tableID);
		}
		else
		{
			tableData = null;
		}
		// Refresh runs before ResetEffect, so grey tint, dead mark or recommend marks left over
		// from a previous hero are cleared after the new portrait is drawn.
		Refresh ();
		ResetEffect();
	}
	
	public void SetData(int id, bool isFragMent)
	{
		// The flag only matters when Refresh later runs; SetData(int) draws the head directly and
		// does not read it.
		this.isFragment = isFragMent;
		this.SetData(id);
	}
	
	public void SetData(int id)
	{
		// Draws from the table row alone: head icon, a fixed level of 1 and the frame for the
		// row's initial class level, without touching sHeroData or calling Refresh.
		tableData = TableManager.Instance.TableHeroBase.GetElement(id);

		if(spriteHead != null)
			spriteHead.spriteName = tableData.HeadResource;
		if(labelLevel != null)
			labelLevel.text = "1";
		if(spriteQuality != null)
			spriteQuality.spriteName = GameCommon.GetHeroForm(tableData.InitClassLevel);

		ResetEffect();
	}
	public void SetEvent(GameObject reciever, string function,object message)
	{
		mEventData.reciever = reciever;
		mEventData.function = function;
		mEventData.message = message;
	}
	
	/// <summary>
	/// 重置效果
	/// </summary>
	public void ResetEffect()
	{
		// NormalHead is what restores the white tint; SetDead(false) at the end only hides the
		// dead mark.
		NormalHead();
		ShowCountryMatchEffect(false);
		SetRecommend(false);
		SetPoint(false);
		ShowHpBar(false);
		ShowStars(false);
		SetInhibitSelect(false);
		SetDead(false);
	}
	
	public void SetInhibitSelect(bool inhibit)
	{
		if(NoMarkHeroPoint)
		{
			NoMarkHeroPoint.gameObject.SetActive(inhibit);
		}
	}
	
	public void ShowStars(bool visible)
	{
		if(mGrid)
		{
			mGrid.gameObject.SetActive(visible);
		}
	}
	
	public void SetDead(bool dead)
	{
		isDead = dead;
		if(deadMark)
		{
			deadMark.gameObject.SetActive(dead);
		}
		// DarkHead shows markPoint, so the SetPoint(false) after it is what leaves the point
		// hidden on a dead hero.
		if(dead)
		{
			if(hpBar)
			{
				hpBar.gameObject.SetActive(false);
			}
			DarkHead();
			SetPoint(false);
		}
	}
	/// <summary>
	/// Unlike SetRecommend, this only toggles the Recommend object and leaves isRecommend and
	/// NoMarkHeroPoint unchanged.
	/// </summary>
	public void setHeroIsRecommend(bool isRecommend)
	{
		if(!Recommend){
			return;
		}
		if(isRecommend){
			Recommend.SetActive(true);
		}
		else{
			Recommend.SetActive(false);
		}
	}
	
	/// <summary>
	/// 刷新数据显示
	/// </summary>
	public override void Refresh()
	{
		
		// On the empty path the type icon and overlays keep whatever state they already had.
		if(tableData == null)
		{   // 就是一个空头像
			if(spriteHead != null){
				spriteHead.spriteName = string.Empty;
			}
			
			if(spriteQuality != null){
				spriteQuality.spriteName = GameCommon.GetHeroForm(1);
			}
			
			if(labelLevel != null)
			{
				labelLevel.transform.parent.gameObject.SetActive(false);
			}
			return;
		}

		// Fragment tiles reuse the head icon with a fixed frame sprite and no level badge, and
		// return before sHeroData is read.
		if(isFragment)
		{
			if(spriteHead != null)
				spriteHead.spriteName = tableData.HeadResource;
			if(spriteQuality != null)
				spriteQuality.spriteName = "com_GeZi_101_SuiPian";
			if(labelLevel != null)
				labelLevel.transform.parent.gameObject.SetActive(false);
			return;
		}
		if(spriteHead != null)
			spriteHead.spriteName = tableData.HeadResource;
		// From here on, sHeroData supplies the class level, type icon and level, so this branch
		// expects a hero set through SetData(SData_Hero).
		if(spriteQuality != null)
			spriteQuality.spriteName = GameCommon.GetHeroForm(sHeroData.classLevel);
		if(labelLevel != null)
			labelLevel.transform.parent.gameObject.SetActive(true);
		if(spriteHeroType != null){
			spriteHeroType.spriteName = GameCommon.GetHeroTypeIcon(sHeroData);
		}
		if(labelLevel != null)
			labelLevel.text = sHeroData.level.ToString();
		
		RefreshType();
	}

	private void RefreshType()
	{
		if (labelLevel != null) 
		{
			// Shown first so that a tile reused after being Simple gets its badge back; only the
			// Simple type hides it again.
			labelLevel.transform.parent.gameObject.SetActive(true); 
		}

		if(mType == UI_HeroHead_Type.Simple)
		{
			if (labelLevel != null) 
			{
				labelLevel.transform.parent.gameObject.SetActive(false); // 隐藏等级u
			}
		}
	}

	public void MoveTo(Vector3 pos)
	{
		// Starts from the current local position, so a move begun mid-tween carries on from where
		// the tile is instead of jumping.
		mTweenPos.from = transform.localPosition;
		mTweenPos.to =pos;
		mTweenPos.ResetToBeginning();
		mTweenPos.Play(true);
	}
	
	public void FadeSelf()
	{
		mTweenAlpha.Play(true);
	}
	
	public void DestroySelf()
	{
		Destroy(gameObject);
	}
	
	#region 控制图片样式
	public void DarkHead()
	{
		if(spriteHead)
			spriteHead.color = Color.gray;
		if(spriteHeroType!=null){
			spriteHeroType.color = Color.gray;
		}
		// DarkHead and NormalHead also drive markPoint: grey shows it and white hides it.
		SetPoint(true);
	}
	
	public void NormalHead()
	{
		if(spriteHead)
			spriteHead.color = Color.white;
		if(spriteHeroType!=null){
			spriteHeroType.color = Color.white;
		}
		SetPoint(false);
	}
	
	private void ShowHpBar(bool visible)
	{
		if(hpBar)
		{
			hpBar.gameObject.SetActive(visible);
		}
	}
	#endregion
	#region 控制事件

	public void OnClick()
	{
		// Needs both a receiver and a non-empty method name; SendMessage then calls that method on
		// the receiver's components, passing the stored message.
		if(mEventData.reciever !=null && !string.IsNullOrEmpty(mEventData.function)){
			mEventData.reciever.SendMessage(mEventData.function,mEventData.message);
		}
	}
	#endregion
	
	/// <summary>
	/// 调整英雄头像各部件的层级
	/// </summary>
	/// <param name="i"></param>
	public void AddDepth(int i)
	{
		// Shifts head, frame, level label, the label's parent sprite and type icon by the same
		// amount, so their relative layering is kept; for example, depths 10, 11 and 12 with i = 5
		// become 15, 16 and 17.
		spriteHead.depth = spriteHead.depth + i;
		spriteQuality.depth = spriteQuality.depth + i;
		if(labelLevel!=null)
			labelLevel.depth=labelLevel.depth+i;

		if(labelLevel!=null)
			labelLevel.transform.parent.GetComponent<UISprite>().depth=labelLevel.transform.parent.GetComponent<UISprite>().depth+i;

		if(spriteHeroType!=null){
			spriteHeroType.depth =spriteHeroType.depth+ i;
		}
	}
	
	/// <summary>
	/// 设置hp血条显示
	/// </summary>
	/// <param name="hpValue"></param>
	/// <param name="isSelect"></param>
	public void SetHp(float hpValue,bool isSelect = false)
	{
		// Any value below 0.0001 counts as dead, so an hp of 0.00005 shows the dead mark instead
		// of an almost empty bar.
		if(hpValue< 0.0001f)
		{
			SetDead(true);
		}
		else
		{
			SetDead(false);
			// SetDead(false) does not undo the grey tint, so NormalHead restores white before the
			// bar is shown.
			NormalHead();
			
			if(hpBar)
			{
				hpBar.gameObject.SetActive(true);
				hpBar.value = hpValue;
			}
			
			if(isSelect)
			{
				// A selected living hero is greyed with markPoint shown; DarkHead already shows
				// it, so the SetPoint call repeats that step.
				DarkHead();
				SetPoint(true);
			}
		}
	}

	public void SetMysteriousCaveHeadDie(bool dieHead)
	{
		// Builds the dead look by hand instead of calling SetDead, so isDead and the hp bar are
		// left as they were; the false branch restores white without touching markPoint.
		if(dieHead)
		{
			if(deadMark)
			{
				deadMark.gameObject.SetActive(true);
			}
			
			if(spriteHead)
				spriteHead.color = Color.gray;

			if(spriteHeroType != null)
				spriteHeroType.color = Color.gray;

			SetPoint(false);
			isMysterious = true;
		}
		else
		{
			if(deadMark)
			{
				deadMark.gameObject.SetActive(false);
			}
			
			if(spriteHead)
				spriteHead.color = Color.white;
			
			if(spriteHeroType != null)
				spriteHeroType.color = Color.white;

			isMysterious = false;
		}
	}
	//联盟副本boss排序展示
	public void SetLeagueBossHeadDie(bool dieHead)
	{
		if(dieHead)
		{
			// Going through SetDead sets isDead and hides the hp bar; the mark, tint and point
			// steps after it repeat what SetDead already did.
			SetDead(true);
			if(deadMark)
			{
				deadMark.gameObject.SetActive(true);
			}
			
			if(spriteHead)
				spriteHead.color = Color.gray;
			if(spriteHeroType != null)
				spriteHeroType.color = Color.gray;
			SetPoint(false);
			isLeagueBoss = true;
		}
		else
		{
			if(deadMark)
			{
				deadMark.gameObject.SetActive(false);
			}
			if(spriteHead)
				spriteHead.color = Color.white;
			if(spriteHeroType != null)
				spriteHeroType.color = Color.white;
			isLeagueBoss = false;
		}
	}

//设置联盟中，有无英雄住宿的头像显示
	public void SetheadUI(bool istrue)
	{
		// Only the head is greyed here, not the type icon, and both branches hide Recommend.
		if(istrue){
			if(spriteHead)
				spriteHead.color = Color.gray;
			
			if(NoMarkHeroPoint)
				NoMarkHeroPoint.SetActive(true);
			if(Recommend){
				Recommend.SetActive(false);}
			isNoHero = true;
		}
		else{
			if(spriteHead)
				spriteHead.color = Color.white;
			
			if(NoMarkHeroPoint)
				NoMarkHeroPoint.SetActive(false);
			if(Recommend){Recommend.SetActive(false);}
			isNoHero = false;
		}
	}
	/// <summary>
	/// 设置可不可用
	/// </summary>
	/// <param name="b"></param>
	public void SetPoint(bool b)
	{
		if(markPoint != null)
			markPoint.SetActive(b);
	}

	public void SetRecommend(bool isRecommend)
	{
		// Both branches hide NoMarkHeroPoint, so changing the recommend state also clears the
		// marker shown by SetheadUI or SetInhibitSelect.
		if(isRecommend){
			if(Recommend){
				Recommend.SetActive(true);}
			if(NoMarkHeroPoint){
				NoMarkHeroPoint.SetActive(false);
			}
			this.isRecommend=true;
		}
		else{
			if(Recommend){
				Recommend.SetActive(false);}
			if(NoMarkHeroPoint){
				NoMarkHeroPoint.SetActive(false);
			}
			this.isRecommend=false;
		}
	}

	public void ShowCountryMatchEffect(bool show)
	{
		if( countryMatchEffect )
		{
			countryMatchEffect.SetActive( show );
		}
	}
}
