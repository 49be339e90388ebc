/*
 * Runs a timed skill effect as a state machine driven by OnUpdate. The constructor calls
 * Initialize, which loads the effect's table row, copies its life and destroy times and sets
 * INITIALIZE. The owner must then call OnStart to enter ON_DELAY. Each OnUpdate scales the frame
 * time by pause and time scale factors, then counts down the delay, the life time (ON_ACT) and the
 * destroy time (FINISHED) in turn, ending in DESTROYED. Subclasses hook the OnAct, OnFinish and
 * OnDestroy transitions to create or remove their visuals.
 */
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
    /// <summary>
    /// 特效基类
    /// </summary>
    public class BattleSkillEffectEx_Base {
        
        /// <summary>
        /// Skill Effect State
        /// </summary>
        public enum STATE
        {
            /// <summary>
            /// NONE
            /// </summary>
            NONE        = 0,
            /// <summary>
            /// INITIALIZE
            /// </summary>
            INITIALIZE  = 1,
            /// <summary>
            /// ON_DELAY
            /// </summary>
            ON_DELAY    = 2,
            /// <summary>
            /// ON_ACT
            /// </summary>
            ON_ACT      = 3,
            /// <summary>
            /// FINISHED
            /// </summary>
            FINISHED    = 4,
            /// <summary>
            /// DESTROYED
            /// </summary>
            DESTROYED   = 5
        }
        /// <summary>
        /// 特效id
        /// </summary>
        public int              effectId                = 0;
        /// <summary>
        /// Current lifecycle stage. OnUpdate dispatches on it and does nothing in NONE, INITIALIZE
        /// or DESTROYED.
        /// </summary>
        public STATE            mState                  = STATE.NONE;
        /// <summary>
        /// 延迟时间
        /// </summary>
        public float            delayTime               = 0f;
        /// <summary>
        /// 生命周期
        /// </summary>
        public float            lifeTime                = 0f;
        /// <summary>
        /// Destroy time
        /// </summary>
        public float            destoryTime             = 0f;
        /// <summary>
        /// 策划表
        /// </summary>
        public QH_Data_SkillEffect      tableSkillEffect        = null;
        
        public BattleExCharacter mAttacker				= null;
        /// <summary>
        /// Scene object a subclass may create for the effect. When it is set, OnFinish plays its
        /// sound at this object instead of at the attacker.
        /// </summary>
        public GameObject       skillObject             = null;
        /// <summary>
        /// Supplies the two time scale ids that mTimeScale multiplies together.
        /// </summary>
        public SkillTimeAndMark timeAndMask             = new SkillTimeAndMark();
        public SkillIndentify   skillIndentify          = new SkillIndentify();
        // 是否作为角色的子节点
        public bool             connectWithCharacter    = true;
        /// <summary>
        /// Initialize is virtual, so a subclass override runs from here before the subclass
        /// constructor body runs. Anything that body assigns replaces what Initialize set.
        /// </summary>
        public BattleSkillEffectEx_Base(BattleExCharacter attacker, SkillIndentify skillindentify, int effectid, float delay){
            Initialize(attacker, skillindentify, effectid, delay);
        }
        
        /// <summary>
        /// SceneAI
        /// </summary>
        protected static SceneAI_BattleAuto _sceneAI = null;
        public static SceneAI_BattleAuto mSceneAI {
            get
            {
                // Cached in a static field shared by all effects. While the scene AI object is
                // absent, the cache stays null and is looked up again on the next read.
                if (_sceneAI == null && SceneManager.Instance.sceneAIObject != null)
                {
                    _sceneAI = SceneManager.Instance.sceneAIObject.GetComponent<SceneAI_BattleAuto>();
                }
                return _sceneAI;
            }
        }

        /// <summary>
        /// Scale Time
        /// </summary>
        protected float mTimeScale
        {
            get
            {
				// A paused battle AI freezes every effect timer by making the scaled delta zero.
				if(mSceneAI != null && mSceneAI.isPause){
					return 0.0f;
				}



                // Factors whose id is not registered are skipped, so with none registered the
                // scale is 1. Registered factors of 0.5 and 2 give 1.0.
                float retVal = 1.0f;
                if (TimeScaleManager.instance.HadTimeScale(timeAndMask.timeScaleId))
                {
                    retVal = retVal * TimeScaleManager.instance[timeAndMask.timeScaleId];
                }

                if (TimeScaleManager.instance.HadTimeScale(timeAndMask.timeScaleId2))
                {
                    retVal = retVal * TimeScaleManager.instance[timeAndMask.timeScaleId2];
                }
                return retVal;
            }
        }

        /// <summary>
        /// 初始化特效
        /// </summary>
        protected virtual void Initialize(BattleExCharacter attacker, SkillIndentify skillindentify, int effectid, float delay)
        {
			mAttacker = attacker;
            skillIndentify = skillindentify;
            effectId = effectid;
            delayTime = delay;

            // Without an attacker, the effect goes straight to DESTROYED, which runs any subclass
            // OnDestroy, and the table lookup is skipped.
            if (attacker == null)
            {
                LogManager.Instance.LogError("BattleSkillEffectBase.Initialize Error. attacker is null");
                OnDestroy();
                return;
            }
            
            tableSkillEffect = TableManager.Instance.TableSkillEffect.GetElement(effectid);

            // Id -999 may lack a table row. It then keeps zero life and destroy times, so it
            // passes through ON_ACT and FINISHED in one tick each.
            if (tableSkillEffect == null && effectid != -999)
            {
                LogManager.Instance.LogError("BattleSkillEffectBase.Initialize Error. SkillEffect is not contain id = {0}", effectid);
                OnDestroy();
                return;
            }
            lifeTime = tableSkillEffect == null ? 0f : tableSkillEffect.LifeTime;
            destoryTime = tableSkillEffect == null ? 0f : tableSkillEffect.DestroyTime;
            mState = STATE.INITIALIZE;
        }
        /// <summary>
        /// update
        /// </summary>
        public virtual void OnUpdate(float deltaTime)
        {
            // Scaled before the state check, so every phase counts down in scaled time. A zero
            // scale leaves all timers unchanged.
            float dt = deltaTime * mTimeScale;
            if (mState < STATE.INITIALIZE)
            {
                return;
            }

            if (mState == STATE.ON_DELAY)
            {
                OnUpdateStart(dt);
            }
            else if (mState == STATE.ON_ACT)
            {
                OnUpdateAct(dt);
            }
            else if (mState == STATE.FINISHED)
            {
                OnUpdateFinish(dt);
            }
        }

        
        /// <summary>
        /// Must be called after construction. Until then, OnUpdate leaves the effect in INITIALIZE.
        /// </summary>
        public virtual void OnStart()
        {
            mState = STATE.ON_DELAY;
        }

        public virtual void OnUpdateStart(float deltaTime)
        {
            // The transition happens on the tick after the timer reaches zero or below, and any
            // overshoot is dropped. For example, a 0.1 delay with 0.06 steps goes to 0.04, then
            // -0.02, and calls OnAct on the third tick.
            if (delayTime > 0)
            {
                delayTime -= deltaTime;
            }
            else
            {
                OnAct();
            }
        }

        public virtual void OnAct()
        {
            mState = STATE.ON_ACT;
        }
        
        public virtual void OnUpdateAct(float deltaTime)
        {
            // Same countdown rule as the delay. A lifeTime of zero finishes on the first ON_ACT
            // tick.
            if (lifeTime > 0)
            {
                lifeTime -= deltaTime;
            }
            else
            {
                OnFinish();
            }
        }
        
        public virtual void OnFinish()
        {
            mState = STATE.FINISHED;

            if (tableSkillEffect != null)
            {
				// Empty entries in SoundResource2 are filtered out first, so the random pick is
				// uniform over the non-empty paths. Random.Range with int arguments excludes the
				// upper bound, so with three paths the index is 0, 1 or 2.
				QHList<string> mPath = new QHList<string>();

				for(int i = 0; i < tableSkillEffect.SoundResource2.Count; i++){
					if(!string.IsNullOrEmpty(tableSkillEffect.SoundResource2[i])){
						mPath.Add(tableSkillEffect.SoundResource2[i]);
					}
				}
				if(mPath.Count > 0){
					int pathIndex = UnityEngine.Random.Range(0, mPath.Count);



					if(skillObject == null){
						SoundManager.instance.PlaySE(mPath[pathIndex], mAttacker.transform.position);
					}
					else{
						SoundManager.instance.PlaySE(mPath[pathIndex], skillObject.transform.position);
					}
				}
                // The shake runs once, on the move into FINISHED. It uses the row's three
                // ScreenShake fields, the last two as the x and y of the vector.
                if (!TABLE.IsInvalid(tableSkillEffect.ScreenShake))
                {
                    CameraEffectManager.Instance.Shake(tableSkillEffect.ScreenShake.field1, new Vector3(tableSkillEffect.ScreenShake.field2, tableSkillEffect.ScreenShake.field3, 0f));
                }
            }
        }

        public virtual void OnUpdateFinish(float deltaTime)
        {
            // Finished effects linger for destoryTime before OnDestroy. After that, OnUpdate
            // ignores them.
            if (destoryTime > 0)
            {
                destoryTime -= deltaTime;
            }
            else
            {
                OnDestroy();
            }
        }

        public virtual void OnDestroy()
        {
            mState = STATE.DESTROYED;
        }
    }

		
}
