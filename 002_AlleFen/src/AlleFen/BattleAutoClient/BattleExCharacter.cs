/*
 * Plays back one character in the auto-battle. It pairs a BEXScript_CharacterData with a model, an
 * animation controller and a current action object that runs the character's moves, idles, skills
 * and death. Initialize binds the scene, registers a time-scale id for this character, and loads
 * the model and effects as coroutines. Update stays inert until InitializeFinish sets
 * isInitialized; after that it ticks the skill controller, the AI step, the current action and the
 * queued pop-up text. Commands such as MoveTo, ActSkill, Die and Fail replace currentAction and
 * start it. Damage and buff calls change the script data's hp and send numbers or captions to the
 * scene's battle UI.
 */
using System;
using UnityEngine;
using System.Collections;
using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// 战斗表演角色.
	/// </summary>
	[Serializable]
	public class BattleExCharacter : PlayObjectBase
	{
		/// <summary>
		/// Added by Initialize as a component. Its bodyObject and animation sources decide which
		/// animation controller InitializeFinish attaches.
		/// </summary>
		public BattleModelController mModelController;
		
		/// <summary>
		/// 动画组件.
		/// </summary>
		public BattleAnimationControllerBase mAnimationController;
		
		/// <summary>
		/// 脚本内角色数据.
		/// </summary>
		public BEXScript_CharacterData mCharData;
		
		/// <summary>
		/// 角色的状态.
		/// </summary>
		public BattleExCharacterActionBase currentAction;

		/// <summary>
		/// 角色的变换组件.
		/// </summary>
		public Transform mCachedTransform;

		/// <summary>
		/// 角色所属的战斗.
		/// </summary>
		public SceneAI_BattleAuto sceneAI;

		/// <summary>
		/// The time scale identifier.
		/// </summary>
		public int timeScaleId = -1;

		/// <summary>
		/// 角色面朝向的位置.
		/// </summary>
		public Vector2 mFaceDirection=Vector2.zero;

		/// <summary>
		/// The is initialized.
		/// </summary>
		public bool isInitialized = false;

		/// <summary>
		///角色释放技能的控制器 
		/// </summary>
		public BattleExSkillActionController mSkillActionController;

		/// <summary>
		/// 角色文字信息表.
		/// </summary>
		protected QHList<PopText> mPopTextList=new QHList<PopText>();

		/// <summary>
		/// 文字弹出的间隔计时.
		/// </summary>
		protected float popDelay;

		/// <summary>
		/// The _is dead.
		/// </summary>
		protected bool _isDead=false;
		
		/// <summary>
		/// Only Die sets this flag. Once it is true, Idle, both skill commands, Die, Victory, Fail,
		/// AddBuff and both GetDamage overloads return early.
		/// </summary>
		public bool IsDead()
		{
			return _isDead;
		}

		/// <summary>
		/// A character counts as a hero when its script data is a BEXScript_HeroData. GetDamage
		/// passes this attacker flag on to the damage-number display.
		/// </summary>
		public bool IsHero()
		{
			return (mCharData!=null && mCharData is BEXScript_HeroData);
		}

		/// <summary>
		/// 角色的Buff列表.
		/// </summary>
		/// <value>The m buff controller.</value>
		public BEXScript_BuffController mBuffController{
			get{
				// Looked up by charID from the scene's buff manager on every access. sceneAI and
				// mCharData must already be set by Initialize.
				return sceneAI.mBuffManager.GetController(mCharData.charID);
			}
		}

		/// <summary>
		/// 角色时间缩放.
		/// </summary>
		/// <value>The m time scale.</value>
		public float mTimeScale{
			get{
				// A paused scene returns 0. Update feeds that value into both the animation speed
				// and the AI delta, so both freeze.
				if(sceneAI!=null && sceneAI.isPause) return 0f;
				// addS is fixed at 1. The result is therefore the stored scale, or 1 when the id
				// has no entry, for example the initial -1 before Initialize registers one.
				float addS=1.0f; 
				if(TimeScaleManager.instance.HadTimeScale(timeScaleId))
				{
					return TimeScaleManager.instance[timeScaleId] * addS;
				}
				return 1.0f * addS;
			}
			set{
				// Only an id that is already registered is written. For the initial -1,
				// SetTimeScale returns false and nothing changes.
				TimeScaleManager.instance.SetTimeScale(timeScaleId, value);
			}
		}
		
		
		/// <summary>
		/// 根据时间缩放获取增加值.
		/// </summary>
		/// <value>The m delta time.</value>
		public float mDeltaTime{
			get
			{
				// Frame time scaled by mTimeScale. For example, a 0.02 s frame at scale 0.5 gives
				// 0.01 s, and any frame gives 0 while the scene is paused.
				return Time.deltaTime * mTimeScale;
			}
		}
		
		/// <summary>
		/// 角色总输出伤害.
		/// </summary>
		/// <value>The total output damage.</value>
		public float totalOutputDamage{
			get
			{
				return _totalOutputDamage;
			}
		}
		
		/// <summary>
		/// The total output damage.
		/// </summary>
		private float _totalOutputDamage=0;
		
		private void Awake()
		{
			// Caches the transform whose position AddDamageFlag and PopQueText read.
			mCachedTransform=transform;
		}
		
		/// <summary>
		/// Initialize the specified sceneAI and data.
		/// </summary>
		/// <param name="sceneAI">Scene AI.</param>
		/// <param name="data">Data.</param>
		public virtual IEnumerator Initialize(SceneAI_BattleAuto sceneAI, BEXScript_CharacterData data)
		{
			this.sceneAI = sceneAI;
			mCharData = data;
			// The data keeps the scene reference for its side and buff lookups. Its Initialize
			// also resets hp to the current max HP.
			mCharData.Initialize(sceneAI);
			
			// Registers a fresh id that starts at scale 1. mTimeScale then reads and writes a
			// scale for this character alone.
			timeScaleId = TimeScaleManager.instance.AddTimeScale();
			
			// Places the object at the world position of the data's start grid before any model
			// exists.
			SetCenterGrid3D(mCharData.selfCenterGrid);

			mModelController = gameObject.AddComponent<BattleModelController>();
			// Waits for the model and all effect coroutines. A caller that yields on Initialize
			// resumes only after loading has run.
			yield return Common.StartCoroutine(UpdateModel());
		}
		
		/// <summary>
		/// 根据当前的角色信息更新model.
		/// </summary>
		public virtual IEnumerator UpdateModel()
		{
			if (mCharData == null)
				yield break;

			// LoadModel ends by calling InitializeFinish. The animation controller and the idle
			// action are therefore set up before the scale and effects below are applied.
			yield return Common.StartCoroutine(LoadModel(mCharData.modelRes, mCharData.originSide, mCharData is BEXScript_HeroData));
			
			// The body may be absent, for example when modelRes is empty and no model was created.
			// In that case no scale is applied.
			if (mModelController.bodyObject != null)
			{
				mModelController.bodyObject.transform.localScale=mCharData.modelScale.ToVector3();
			}
			
			// The effects load one after another in this order. LoadSkillEffect yields break
			// immediately.
			yield return Common.StartCoroutine(LoadSkillEffect());
			yield return Common.StartCoroutine(LoadClassEffect());
			yield return Common.StartCoroutine(LoadYokeEffect());
		}
		/// <summary>
		/// 创建模型
		/// </summary>
		/// <returns>The model.</returns>
		/// <param name="resPath">Res path.</param>
		/// <param name="side">Side.</param>
		/// <param name="isHero">Is hero.</param>
		public virtual IEnumerator LoadModel(string resPath, BATTLE_SIDE side, bool isHero)
		{
			// An empty resource path skips model creation, but initialization still completes.
			if (!string.IsNullOrEmpty(resPath))
			{
				yield return Common.StartCoroutine(mModelController.CreateModel(this, resPath, side, isHero));
			}
			
			// Runs whether or not a model was created, so isInitialized becomes true either way.
			InitializeFinish();
			yield break;
		}
		protected IEnumerator LoadClassEffect(){
			// Only hero data gets class and yoke effects; any other data type ends here.
			if (mCharData is BEXScript_HeroData == false)
				yield break;
			
			BEXScript_HeroData heroData = mCharData as BEXScript_HeroData;
			// The effect path comes from the hero's class level. An empty path or a prefab that
			// fails to load means no effect is added.
			string resPath = GameCommon.GetQualityEffect(heroData.mData.calssLevel);
			if (string.IsNullOrEmpty(resPath))
				yield break;
			GameObject prefab = ResourceManager.Instance.GetManualResource (resPath, typeof(GameObject)) as GameObject;
			if (!prefab)
				yield break;
			
			GameObject go = GameObject.Instantiate (prefab) as GameObject;
			// Parented to the character so that it follows the character's position.
			Common.AddChildToGameObject (this.gameObject, go);
			
		}
		protected IEnumerator LoadYokeEffect(){
			if (mCharData is BEXScript_HeroData == false)
				yield break;
			
			BEXScript_HeroData heroData = mCharData as BEXScript_HeroData;
			string resPath = GameCommon.GetYokeEffect(heroData.mData.yokeCount);
			if (string.IsNullOrEmpty(resPath))
				yield break;
			GameObject prefab = ResourceManager.Instance.GetManualResource (resPath, typeof(GameObject)) as GameObject;
			if (!prefab)
				yield break;
			
			GameObject go = GameObject.Instantiate (prefab) as GameObject;
			Common.AddChildToGameObject (this.gameObject, go);
			
			// Unlike the class effect, the yoke effect sits one unit below the character's origin.
			go.transform.localPosition += new Vector3 (0, -1, 0);
		}
		
		/// <summary>
		/// 创建角色身上特换的技能的特效.
		/// </summary>
		protected IEnumerator LoadSkillEffect()
		{
			yield break;
		}
		
		/// <summary>
		/// 当角色加载完成时.
		/// </summary>
		public virtual void InitializeFinish()
		{
			if (mModelController != null)
			{
				// A controller is attached only once, and only to an existing body. A Spine
				// animation on the model selects the Spine controller; otherwise the Ex2D
				// controller is added.
				if (mAnimationController == null && mModelController.bodyObject != null)
				{
					if (mModelController.mAnimationSpine != null)
					{
						mAnimationController = mModelController.bodyObject.AddComponent<BattleAnimationControllerSpine>();
					}
					else
					{
						mAnimationController = mModelController.bodyObject.AddComponent<BattleAnimationControllerEx2D>();
					}
				}
				
				if (mAnimationController != null)
				{
					// Both the type test and the source check must pass before the controller is
					// initialized and set to Idle1.
					if (mAnimationController is BattleAnimationControllerSpine && mModelController.mAnimationSpine != null)
					{
						BattleAnimationControllerSpine _controller=mAnimationController as BattleAnimationControllerSpine;
						_controller.mAnimation=mModelController.mAnimationSpine;
						_controller.Initialize();
						_controller.Idle1();
						// Side B gets skin 1; every other side gets skin 2.
						if (mCharData.originSide == BATTLE_SIDE.B)
							_controller.SetSkin(1);
						else
							_controller.SetSkin(2);
					}
					else if (mAnimationController is BattleAnimationControllerEx2D && mModelController.mAnimationEx2D != null)
					{
						BattleAnimationControllerEx2D _controller=mAnimationController as BattleAnimationControllerEx2D;
						_controller.mExAnimation=mModelController.mAnimationEx2D;
						_controller.Initialize();
						_controller.Idle1();
					}
				}
			}
			
			// From here on, Update runs its per-frame steps. Before this point it returns
			// immediately.
			isInitialized=true;
			
			// Starts the idle action at the data's grid, unless the character is already dead.
			Idle();
		}

		/// <summary>
		/// 改变朝向.
		/// </summary>
		/// <param name="direction">Direction.</param>
		public void ChangeFaceTo(Vector2 direction)
		{
			// Stored normalized; Unity normalizes a zero vector to zero.
			mFaceDirection = direction.normalized;
			UpdateDirection();
		}
		
		/// <summary>
		/// 改变朝向.
		/// </summary>
		public void ChangeFaceTo(Vector3 direction)
		{
			// The 3D x and z become the 2D facing, and height is dropped. Fail uses this overload
			// with a world-space offset.
			ChangeFaceTo(new Vector2(direction.x, direction.z));
		}

		public void SetCharacterCamera(Camera cam)
		{
			// Only the Ex2D controller's sprite takes a render camera. A Spine-based character is
			// left unchanged.
			if (mAnimationController is BattleAnimationControllerEx2D)
			{
				BattleAnimationControllerEx2D _controller = mAnimationController as BattleAnimationControllerEx2D;
				if (_controller.mExSprite != null)
				{
					_controller.mExSprite.renderCamera = cam;
					
				}
			}
		}
		
		/// <summary>
		/// 更新角色的朝向.
		/// </summary>
		public virtual void UpdateDirection()
		{
			// Without a model controller, the facing stays stored in mFaceDirection and is applied
			// on a later call.
			if (mModelController == null)
			{
				return;
			}
			
			mModelController.UpdateDirection(mFaceDirection);
		}

		protected virtual void SetCenterGrid3D(Int2 centerGrid)
		{
			transform.position=BEXScript_TableHelper.GetWorldGridPosition(centerGrid);
		}

		public void Update()
		{
			// Nothing ticks while the model is still loading.
			if (!isInitialized)
				return;

			if (mSkillActionController != null) 
			{
				// The skill controller gets the unscaled frame time, unlike the AI step below,
				// which is scaled by mTimeScale.
				mSkillActionController.Update(Time.deltaTime);
			}

			//动画系统时间更新
			if (mAnimationController != null && mAnimationController.mTimeScale != mTimeScale)
			{
				// Pushes the scale to the animation only when it has changed. Pausing (scale 0)
				// therefore freezes the animation as well.
				mAnimationController.mTimeScale = mTimeScale;
			}

			// Same value as mDeltaTime. For example, scale 2 makes actions and text timers run
			// twice as fast.
			OnUpdateAI(Time.deltaTime * mTimeScale);

			//当尺寸改动时
			if(mModelController.additionScale!=mBuffController.modelScale)
			{
				mModelController.additionScale=mBuffController.modelScale;
			}
		}
		
		/// <summary>
		/// AI Update.
		/// </summary>
		/// <param name="deltaTime">Delta time.</param>
		public virtual void OnUpdateAI(float deltaTime)
		{
			if (!isInitialized)
				return;

			if (mCharData != null)
			{
				// Fixed order: the script data first (its super-skill update), then the current
				// action, then the queued text.
				mCharData.OnUpdate(deltaTime);
			}

			if (currentAction != null)
			{
				currentAction.Update(deltaTime);
			}
			
			UpdatePopText(deltaTime);
		}
		
		/// <summary>
		/// 命令.
		/// </summary>
		public void Command()
		{
			Idle();
		}

		/// <summary>
		/// 移动.
		/// </summary>
		/// <param name="from">From.</param>
		/// <param name="to">To.</param>
		/// <param name="timeCost">Time cost.</param>
		public void MoveTo(Int2 from, Int2 to, float timeCost)
		{
			// A move to the same grid leaves the current action running instead of replacing it.
			if (from == to)
			{
				return;
			}
			
			currentAction=new BattleExCharacterAction_Move(this, to, timeCost);
			currentAction.Start();
		}
		
		/// <summary>
		/// 发呆
		/// </summary>
		public void Idle()
		{
			if (IsDead())
				return;

			// A running skill or normal skill is finished before it is replaced, so its Finish
			// logic runs.
			ConstraintStopSkill();

			// A duration of 9999 seconds keeps this idle running until another command replaces
			// it.
			currentAction = new BattleExCharacterAction_Idle(this, mCharData.selfCenterGrid, 9999f);
			currentAction.Start();
		}

		/// <summary>
		/// 强行停止.
		/// </summary>
		public void ConstraintStopSkill()
		{
			if (currentAction != null)
			{
				// Only skill-type actions are finished. Moves and idles are simply overwritten by
				// the caller.
				if (currentAction.mType == BATTLE_CHARACTER_ACTION.SKILL || currentAction.mType == BATTLE_CHARACTER_ACTION.NORMALSKILL)
				{
					// Finish is called only while the action is unfinished, so no action is
					// finished twice through this path.
					if(!currentAction.IsFinished)
						currentAction.Finish();
				}
			}
		}

		/// <summary>
		/// 发呆指定时间
		/// </summary>
		/// <param name="targetGrid">Target grid.</param>
		/// <param name="timeCost">Time cost.</param>
		public void Idle(Int2 targetGrid, float timeCost)
		{
			if (IsDead())
				return;
			
			// Unlike the parameterless Idle, this overload does not stop a running skill first. It
			// idles at the given grid for timeCost.
			currentAction=new BattleExCharacterAction_Idle(this, targetGrid, timeCost);
			currentAction.Start();
		}

		/// <summary>
		/// 释放技能.
		/// </summary>
		/// <param name="skillId">Skill identifier.</param>
		/// <param name="skillTime">Skill time.</param>
		/// <param name="animSpd">Anim spd.</param>
		public void ActSkill(int skillId, int skillLevel, float skillTime, float animSpd)
		{
			if (IsDead())
				return;
			//表演时间已经配置在了服务器的Cm_BEX_Data内，
			//不再查找技能本身的effecttime
			if (!TableManager.Instance.TableSkillBase.Contains(skillId))
			{
				// An unknown id is logged and ignored, leaving the current action in place.
				LogManager.Instance.LogError("SkillBase.xls does not contain ID = {0}", skillId);
				return;
			}
			
			currentAction = new BattleExCharacterAction_Skill(this, skillId, skillLevel, skillTime, animSpd);
			currentAction.Start();
		}
		
		
		/// <summary>
		/// 连续技设置及判断相关.
		/// </summary>
		public void ActSuperSkill(int skillId, int skillLevel, float skillTime, float animSpd)
		{
			if (IsDead())
				return;

			if (!TableManager.Instance.TableSkillBase.Contains(skillId))
			{
				LogManager.Instance.LogError("SkillBase.xls does not contain ID = {0}", skillId);
				return;
			}

			// The data's super skill is told before the action starts. mSuperSkill must be set on
			// the data, because this line dereferences it.
			mCharData.mSuperSkill.ActSkill();
			
			currentAction = new BattleExCharacterAction_SuperSkill(this, skillId, skillLevel, skillTime, animSpd);
			currentAction.Start();
		}

		/// <summary>
		/// 死亡.
		/// </summary>
		/// <param name="type">Type.</param>
		/// <param name="dieId">Die identifier.</param>
		/// <param name="attackDirection">Attack direction.</param>
		public void Die(DIE_TYPE type, int dieId, Int2 attackDirection)
		{
			if (IsDead())
				return;

			// Set first, so any later Die, Idle, skill, damage or buff call on this character
			// returns early.
			_isDead = true;

			ConstraintStopSkill();
			// For a super-skill kill when a battle UI exists, the character found by dieId is
			// passed to AddHit with zero values and true. GetDamage instead calls AddHit with 1
			// and the damage.
			if (type == DIE_TYPE.SUPERSKILL && sceneAI.battleMianUI != null)
			{
				BattleExCharacter dieChar = sceneAI.GetCharacter(dieId);
				if (dieChar != null)
				{
					sceneAI.battleMianUI.AddHit(dieChar, 0, true, 0);
				}
			}
			// The attack-direction grid becomes a flat x/z vector for the death action, together
			// with the super-skill flag.
			currentAction = new BattleExCharacterAction_Die(this, new Vector3(attackDirection.field1, 0, attackDirection.field2), type == DIE_TYPE.SUPERSKILL);
			currentAction.Start();
		}
		
		/// <summary>
		/// 胜利.
		/// </summary>
		public void Victory()
		{
			if (IsDead())
				return;

			ConstraintStopSkill();
			// With no action left, OnUpdateAI ticks only the data and the text queue. The victory
			// pose plays through the animation controller.
			currentAction = null;
			if (mAnimationController != null)
				mAnimationController.Victory();
		}
		/// <summary>
		/// 撤离战斗
		/// </summary>
		public void Fail2()
		{
			Fail ();
		}
		
		/// <summary>
		/// 角色撤离战斗.
		/// </summary>
		public void Fail()
		{
			if (IsDead())
				return;

			ConstraintStopSkill();
			currentAction = null;
			
			if (mAnimationController != null)
				mAnimationController.Play(ANIMATION_ACTION_TYPE.RUN1);
			
			// Retreat speed is the move-speed attribute multiplied by a config factor.
			float moveSpeed = mCharData.GetAttr(HERO_ATTR.MoveSpd) * LocalBattleConfig.GetFloatValue("Battle.FailMoveSpd");
			Vector3 target = transform.position;
			// The target lies half the table width away along x. Side A moves toward negative x
			// and any other side toward positive x; for example, a width of 20 shifts side A by
			// -10.
			target.x += BEXScript_TableHelper.table3DSize.field1 / 2f * (mCharData.originSide == BATTLE_SIDE.A ? -1 : 1);
			
			// Duration is distance divided by (speed × world width of one grid). For example, 10
			// units at 2 grids/s with 1-unit grids takes 5 s.
			float cost = Mathf.Abs(target.x - transform.position.x) / (moveSpeed * BEXScript_TableHelper.worldGrid3DSize.field1);
			// The movement runs as a position tween, not through currentAction.
			TweenPosition.Begin(gameObject, cost, target);
			
			ChangeFaceTo(target - transform.position);
		}

		/// <summary>
		/// 技能移动.
		/// </summary>
		/// <param name="from">From.</param>
		/// <param name="to">To.</param>
		/// <param name="timeCost">Time cost.</param>
		public void AddSkillMove(Int2 from, Int2 to, float timeCost)
		{
			// The data's grid is updated at once, even when no action exists to animate the move,
			// so a later Idle starts from the destination.
			mCharData.selfCenterGrid = to;
			if (currentAction != null)
			{
				currentAction.AddMove(from, to, timeCost);
			}
		}

		/// <summary>
		/// 增加特效.
		/// </summary>
		/// <param name="effectId">Effect identifier.</param>
		/// <param name="pos">Position.</param>
		public void AddTargetRangeEffect(int effectId, Int2 pos)
		{
			if (currentAction == null)
				return;
			// Only skill and super-skill actions show range effects. Any other action ignores the
			// request.
			if (currentAction is BattleExCharacterAction_Skill)
			{
				(currentAction as BattleExCharacterAction_Skill).AddTargetRangeEffect(effectId, pos);
			}
			else if (currentAction is BattleExCharacterAction_SuperSkill)
			{
				(currentAction as BattleExCharacterAction_SuperSkill).AddTargetRangeEffect(effectId, pos);
			}
		}

		/// <summary>
		/// 增加Buff.
		/// </summary>
		/// <param name="buffId">Buff identifier.</param>
		/// <param name="level">Level.</param>
		public virtual void AddBuff(int buffId, int level)
		{
			// Both a DEAD action and the dead flag block new buffs.
			if (currentAction != null && currentAction.mType == BATTLE_CHARACTER_ACTION.DEAD)
				return;

			if (IsDead())
				return;
			
			// A buff that the controller does not return, or that is already finished, produces no
			// lift, text or interruption.
			BattleExBuff buff = mBuffController.AddBuff(buffId,level);
			
			if (buff == null || buff.IsFinished())
			{
				return;
			}
			
			if (buff.upPower > 0)
			{
				// Only a positive upPower lifts the model; zero or below skips Fly.
				mModelController.Fly(buff.upPower *800, 4900);
			}
			
			// Each up key becomes a localized blue caption rising 20 units, and each down key
			// below one sinking 20 units. All of them are queued through AddText rather than shown
			// at once.
			for (int i = 0; i < buff.tableData.BuffTextUpKey.Count; i++)
			{
				string text = LanguageManager.GetValue(buff.tableData.BuffTextUpKey[i]);
				AddText(text, Color.blue, Vector3.up * 20);
			}
			
			for (int i = 0; i < buff.tableData.BuffTextDownKey.Count; i++)
			{
				string text = LanguageManager.GetValue(buff.tableData.BuffTextDownKey[i]);
				AddText(text, Color.blue, Vector3.down * 20);
			}
			
			// The first matching limit flag sends the character to the parameterless Idle, which
			// also finishes a running skill. Every branch calls the same Idle.
			if (buff.hasLimit(BATTLE_LIMITACTION.FROZE))
			{
				//冰冻
				Idle();
			}
			else if (buff.hasLimit(BATTLE_LIMITACTION.CHARM))
			{
				//魅惑
				Idle();
			}
			else if (buff.hasLimit(BATTLE_LIMITACTION.STOP_ATTACK))
			{
				//沉默
				Idle();
			}
			else if (buff.hasLimit(BATTLE_LIMITACTION.STOP_SKILL))
			{
				//禁锢
				Idle();
			}
			else if (buff.hasLimit(BATTLE_LIMITACTION.STOP_MOVE))
			{
				//眩晕
				Idle();
			}
			else if (buff.hasLimit(BATTLE_LIMITACTION.CHAOS))
			{
				Idle();
			}
		}
		
		/// <summary>
		/// clear buff.
		/// </summary>
		public void ClearBuff()
		{
			// Clears all buffs held by this character's controller in the scene's buff manager.
			mBuffController.ClearBuff();
		}
		
		/// <summary>
		/// 收到伤害.
		/// </summary>
		/// <param name="damage">Damage.</param>
		/// <param name="isCritical">If set to <c>true</c> is critical.</param>
		/// <param name="attacker">Attacker.</param>
		public void GetDamage(float damage, bool isCritical, BattleExCharacter attacker, bool isSkill)
		{
			// The attacker is credited before the target's own checks, so the total also counts
			// damage aimed at a dead target or one without data.
			attacker._totalOutputDamage += damage;
			
			if (mCharData == null)
				return;
			if (IsDead())
				return;
			
			bool isAcceptHeroDamage = attacker.IsHero();
			
			// The hp setter clamps to the range 0 to max HP. Overkill leaves hp at 0, and negative
			// damage heals at most to full.
			mCharData.hp -= damage;
			// Zero damage is shown as a miss. Any other value is shown as critical or normal.
			if (damage == 0)
			{ 
				AddDamageFlag(damage, BattleDamageNumber.DAMAGE_TYPE.MISS, isAcceptHeroDamage, isSkill); 
			}
			else
			{
				AddDamageFlag(damage, isCritical ? BattleDamageNumber.DAMAGE_TYPE.CRITICAL : BattleDamageNumber.DAMAGE_TYPE.NORMAL, isAcceptHeroDamage, isSkill);
				// Only idle or moving targets play the hit animation, so skill, death and other
				// actions are not interrupted by it.
				if (currentAction is BattleExCharacterAction_Idle || currentAction is BattleExCharacterAction_Move)
				{
					PlayAnimation("Hit01", false);
				}
			}
			
			// Only positive skill damage is reported to the UI hit counter, credited to the
			// attacker.
			if (sceneAI.battleMianUI != null && damage > 0 && isSkill)
			{
				sceneAI.battleMianUI.AddHit(attacker, 1, false, damage);
			}
		}
		
		/// <summary>
		/// Gets the damage.
		/// </summary>
		/// <param name="damage">Damage.</param>
		/// <param name="buffId">Buff identifier.</param>
		public void GetDamage(float damage, int buffId)
		{
			if (mCharData == null)
				return;
			if (IsDead())
				return;
			
			// Buff damage skips the attacker's total and the hit counter, and is shown as an
			// HP_NORMAL number with the hero flag set.
			mCharData.hp -= damage;
			AddDamageFlag(damage, BattleDamageNumber.DAMAGE_TYPE.HP_NORMAL, true, false);
		}

		/// <summary>
		/// 增加伤害飘字在战斗视图中.
		/// </summary>
		/// <param name="damage">伤害</param>
		/// <param name="type">伤害类型.</param>
		/// <param name="isHeroAttack">是否是英雄的攻击伤害.</param>
		/// <param name="isSkill">是否是技能伤害.</param>
		public void AddDamageFlag(float damage, BattleDamageNumber.DAMAGE_TYPE type, bool isHeroAttack, bool isSkill)
		{
			if (isHeroAttack)
			{
				Vector3 from = mCachedTransform.position;
				// The config list needs at least two entries, read as the minimum and maximum
				// corners.
				QHList<Float2> offsetList = LocalBattleConfig.GetFloat2ListValue("Battle.DamageNumber.StartOffset");
				// Each axis is randomized between the two corners. For example, corners (-1,0) and
				// (1,2) give x in [-1,1] and y in [0,2]; the end point then adds the configured
				// end offset.
				from = from + new Vector3(UnityEngine.Random.Range(offsetList[0].field1, offsetList[1].field1), UnityEngine.Random.Range(offsetList[0].field2, offsetList[1].field2), 0);
				Vector3 to = from;
				to = to + LocalBattleConfig.GetFloat2Value("Battle.DamageNumber.EndOffset").ToVector3();
				
				if (sceneAI.battleMianUI != null)
				{
					sceneAI.battleMianUI.AddDamageFlag(damage, type, from, to, isHeroAttack);
				}
			}
			else
			{
				Vector3 from = mCachedTransform.position;
				QHList<Float2> offsetList = LocalBattleConfig.GetFloat2ListValue("Battle.DamageNumber.StartOffset");
				from = from + new Vector3(UnityEngine.Random.Range(offsetList[0].field1, offsetList[1].field1), UnityEngine.Random.Range(offsetList[0].field2, offsetList[1].field2), 0);
				Vector3 to = from;
				to = to + LocalBattleConfig.GetFloat2Value("Battle.DamageNumber.EndOffset").ToVector3();
				
				if (sceneAI.battleMianUI != null)
				{
					sceneAI.battleMianUI.AddDamageFlag(damage, type, from, to, isHeroAttack);
				}
			}
		}

		/// <summary>
		/// 文字弹出信息.
		/// </summary>
		public virtual void UpdatePopText(float deltaTime)
		{
			// At most one caption pops per 0.5 s of scaled time. For example, three texts queued
			// in one frame appear at about 0, 0.5 and 1.0 s, and pausing stops the countdown.
			if (popDelay > 0)
			{
				popDelay -= deltaTime;
			}
			else if (mPopTextList.Count > 0)
			{
				PopQueText(mPopTextList[0]);
				mPopTextList.RemoveAt(0);
				popDelay = 0.5f;
			}
		}
		
		/// <summary>
		/// Pop text too queue.
		/// </summary>
		public void AddText(string text, Color color, Vector3 offset)
		{
			// Only queues the text; UpdatePopText shows queued texts in the order they were added.
			PopText _text=new PopText(text, color, offset);
			mPopTextList.Add(_text);
		}
		
		/// <summary>
		/// Pop queue text.
		/// </summary>
		/// <param name="np">Np.</param>
		protected void PopQueText(PopText np)
		{
			// The caption starts 10 units above the character and moves by its own offset.
			Vector3 textPot = mCachedTransform.position + Vector3.up * 10;
			if (sceneAI.battleMianUI != null)
			{
				sceneAI.battleMianUI.AddBattleText(np.text, np.color, textPot, textPot + np.offset);
			}
		}

		/// <summary>
		/// Plays the animation.
		/// </summary>
		/// <param name="animationName">Animation name.</param>
		/// <param name="isLoop">If set to <c>true</c> is loop.</param>
		public virtual void PlayAnimation(string animationName, bool isLoop)
		{
			// Animation errors, including a missing controller, are logged with the table id
			// instead of propagating.
			try
			{
				// A clip that is already playing is not restarted, so repeated hits do not reset
				// Hit01.
				if (!mAnimationController.IsPlaying(animationName))
				{
					mAnimationController.Play(animationName, isLoop);
				}
			}
			catch (Exception ex)
			{
				LogManager.Instance.LogError("PlayAnimatinError CharacterID = {0}\nMessage = \n{1}", mCharData.tableID, ex.Message);
			}
		}

		/// <summary>
		/// Plays the animation.
		/// </summary>
		/// <param name="animationName">Animation name.</param>
		/// <param name="isLoop">If set to <c>true</c> is loop.</param>
		/// <param name="lifeTime">Life time.</param>
		/// <param name="spd">Spd.</param>
		public virtual void PlayAnimation(string animationName, bool isLoop, float lifeTime, float spd)
		{
			// Unlike the two-argument overload, this one simply returns when the controller or the
			// clip data is missing.
			if (mAnimationController == null)
				return;
			
			BattleAnimationData data = mAnimationController.GetAnimationData(animationName);
			if (data == null) return;
			
			// The speed is written into the clip's data even when the clip is already playing and
			// is not restarted.
			data.speedRate = spd;
			
			if (!mAnimationController.IsPlaying(animationName))
			{
				mAnimationController.Play(animationName, isLoop, lifeTime);
			}
		}

		/// <summary>
		/// 角色的文字信息数据类.
		/// </summary>
		protected class PopText
		{
			/// <summary>
			/// The text.
			/// </summary>
			public string text;
			
			/// <summary>
			/// The color.
			/// </summary>
			public Color color;
			
			/// <summary>
			/// The offset.
			/// </summary>
			public Vector3 offset;
			
			/// <summary>
			/// The delay.
			/// </summary>
			public float delay;
			
			/// <summary>
			/// delay keeps its default of 0; the queue is paced by popDelay.
			/// </summary>
			public PopText(string text, Color color, Vector3 offset)
			{
				this.text = text;
				this.color = color;
				this.offset = offset;
			}
		}
	}

	
}
