using System;
using System.Collections;
using System.Threading;
using System.Collections.Generic;
using UnityEngine;
using AlleFen.BattleScriptMaker;
using soldaNia.mProject.gameServer.protos;

#region GALVEBEX.BattleAutoClient

namespace AlleFen.BattleAutoClient
{
    public class SceneAI_BattleAuto : SceneAIBase
    {
        public enum BATTLE_PHASE
        {
            NONE = 0,
            INITIALIZE = 1,
            PROLOGUE = 2,
            START = 3,
            BATTLE = 4,
            FINISH = 5,
            ENDING = 6,
            RESULT = 7,
        }
        public class PreLoadInitData
        {
            public BEXScript_CharacterData mData;
            public int charId = -1;
            public Int2 centerGrid = Int2.MinValue;

            public PreLoadInitData(int charId, Int2 centerGrid, BEXScript_CharacterData charData)
            {
                this.charId = charId;
                this.centerGrid = centerGrid;
                mData = charData;
            }
        }

        protected BATTLE_PHASE _phase = BATTLE_PHASE.INITIALIZE;
        public BATTLE_PHASE phase
        {
            get { return _phase; }
            set { _phase = value; LogManager.Instance.Log("Start {0}", _phase.ToString()); }
        }
        
        /// <summary>
        /// 本回合经过的时间 x倍速
        /// </summary>
        /// <value>The m delta time.</value>
        public float mDeltaTime
        {
            get { return Time.deltaTime * mTimeScale; }
        }
        protected int timeScaleId = -1;
        /// <summary>
        /// 倍速
        /// </summary>
        /// <value>The m time scale.</value>
        public float mTimeScale
        {
            get
            {
                if (isPause) return 0;
                if (TimeScaleManager.instance.HadTimeScale(timeScaleId))
                {
                    return TimeScaleManager.instance[timeScaleId];
                }

                return 1;
            }
            set
            {
                if (!TimeScaleManager.instance.HadTimeScale(timeScaleId)) timeScaleId = TimeScaleManager.instance.AddTimeScale();
                TimeScaleManager.instance.SetTimeScale(timeScaleId, value);
            }
        }
        /// <summary>
        /// 暂停
        /// </summary>
        protected bool _isPause;
        public bool isPause { get { return _isPause || _skillPause; } }
        /// <summary>
        /// 当前Phase
        /// </summary>
        public BattleAuto_Phase_Base currentPhase;
        /// <summary>
        /// 战斗的剩余时间
        /// </summary>
        [NonSerialized] public float timeLeft = 0;
        /// <summary>
        /// 角色列表
        /// </summary>
        public QHDictionary<int, BattleExCharacter> mCharacterList = new QHDictionary<int, BattleExCharacter>();

        [NonSerialized] public int currentSceneId = -1;
        [NonSerialized] public int stageId = -1;
        [NonSerialized] public AlleFen.BattleScriptMaker.Cm_BEX_Data bexData;

        public List<int> deadHeroesId = new List<int>();
        
        public GameObject teamARoot;
        public GameObject teamBRoot;

        public BattleData_SuperSkill mSuperSkillDataA;
        public BattleData_SuperSkill mSuperSkillDataB;
        

        public QHDictionary<int, QHList<AlleFen.BattleScriptMaker.BEXScript_ActionBase>> scriptActionList = new QHDictionary<int, QHList<AlleFen.BattleScriptMaker.BEXScript_ActionBase>>();
        
        public bool visible = true;
        public bool preLoadOver = false;
        protected QHList<PreLoadInitData> preLoadInitDataList = new QHList<PreLoadInitData>();
        protected QHDictionary<string, int> preLoadList = new QHDictionary<string, int>();
        
        public BattleExSkillEffectManager mEffectManager;
        public BattleExBuffManager mBuffManager;
        public BattleExSkillFlyItemManager mFlyItemManager;

        protected bool _skillPause;

        protected QHUI_BattleMainEX _battleMianUI;
        public QHUI_BattleMainEX battleMianUI
        {
            get
            {
                if (_battleMianUI == null)
                {
                    _battleMianUI = UIManager.Instance.GetWindowScript<QHUI_BattleMainEX>(UITYPE.BATTLE_MAIN_EX);
                }
                return _battleMianUI;
            }
        }

        protected float resNeedCount = 1;// 把所有依赖资源统计后需要加载的本次数
        protected float resLoadedCount = 0;// 本次加载完的资源数量 用于更新进度显示
        public float resLoadPercent
        {
            get
            {
                if (resNeedCount > 0)
                {
                    return resLoadedCount /resNeedCount;
                }
                return 0;
            }
        }
        protected bool deserializeBEXFinish = false;//解析BEX数据完成

        // SceneAI.OnStart几乎是启动的时候系统里面第一次调用
        public override void OnStart()
        {
            base.OnStart();

            // 进入初始化阶段
            PhaseInitialize();
        }

        /// <summary>
        /// 更新进程处理
        /// </summary>
        public void Update()
        {
            if (!preLoadOver)
            {
                return;
            }

            if (_battleMianUI != null)
            {
                _skillPause = _battleMianUI.IsSkillEffectAct();
            }

            if (isPause)
            {
                return;
            }
            float deltaTime = Time.deltaTime * mTimeScale;

            if (mEffectManager != null)
            {
                mEffectManager.Update(deltaTime);
            }
            if (mFlyItemManager != null)
            {
                mFlyItemManager.OnUpdate(deltaTime);
            }
            if (mBuffManager != null)
            {
                mBuffManager.OnUpdate(deltaTime);
            }

            if (currentPhase != null)
            {
                currentPhase.OnUpdate(deltaTime);
            }
        }

        //——————————————————————————————————//

        // 统计战斗开始时死亡的角色数量
        public int GetDeadHeroCount()
        {
            int iNumDeath = 0;

            if (bexData != null &&
                bexData.finalTeamA != null &&
                bexData.finalTeamA.heros != null)
            {
                for (int i = 0; i < bexData.finalTeamA.heros.Count; ++i)
                {
                    Cm_BEX_HeroState hero = bexData.finalTeamA.heros[i];
                    if (hero.hp <= 0)
                    {
                        // 英雄死亡
                        ++iNumDeath;

                        // 记录英雄id
                        deadHeroesId.Add(hero.tableId);
                    }
                }
            }

            return iNumDeath;
        }

        /// <summary>
        /// 初始化阶段
        /// 不同脚本也可以有不同的初始化方式
        /// 但是进入初始化阶段总是调用这个入口
        /// </summary>
        public virtual void PhaseInitialize()
        {
            phase = BATTLE_PHASE.INITIALIZE;
            currentPhase = new BattleAuto_Phase_Initialize(this);
            currentPhase.OnStart();
        }
        /// <summary>
        /// 开幕
        /// </summary>
        public virtual void PhasePrologue()
        {
            if (bexData.resultCode != 0)
            {
                PhaseFinish();
                return;
            }
            phase = BATTLE_PHASE.PROLOGUE;
            currentPhase = new BattleAuto_Phase_Prologue(this);
            currentPhase.OnStart();
        }
        /// <summary>
        /// 开始战斗
        /// </summary>
        public virtual void PhaseStart()
        {
            phase = BATTLE_PHASE.START;
            currentPhase = new BattleAuto_Phase_Start(this);       
            currentPhase.OnStart();
        }
        /// <summary>
        /// 战斗阶段
        /// </summary>
        public virtual void PhaseBattle()
        {
            if (phase == BATTLE_PHASE.RESULT) return;
            phase = BATTLE_PHASE.BATTLE;
            currentPhase = new BattleAuto_Phase_Battle(this);
            currentPhase.OnStart();
        }
        /// <summary>
        /// 战斗完毕阶段
        /// </summary>
        public virtual void PhaseFinish()
        {
            phase = BATTLE_PHASE.FINISH;
            currentPhase = new BattleAuto_Phase_Finish(this);
            currentPhase.OnStart();
        }
        /// <summary>
        /// 战斗后谢幕阶段
        /// </summary>
        public virtual void PhaseEnding()
        {
            phase = BATTLE_PHASE.ENDING;
            currentPhase = new BattleAuto_Phase_Ending(this);
            currentPhase.OnStart();
        }
        /// <summary>
        /// 战斗结果阶段
        /// </summary>
        public virtual void PhaseResult()
        {
            phase = BATTLE_PHASE.RESULT;
            currentPhase = new BattleAuto_Phase_Result(this);
            currentPhase.OnStart();
        }

        /// <summary>
        /// 设置暂停标志
        /// </summary>
        public virtual void SetPause(bool isPause)
        {
            _isPause = isPause;
        }
        /// <summary>
        /// 设置技能暂停
        /// </summary>
        public virtual void SetSkillPause(bool isSkillPause)
        {
            _skillPause = isSkillPause;
        }

        /// <summary>
        /// 战场可见
        /// </summary>
        public virtual void Visible(bool flag)
        {
            this.visible = flag;
            if (battleMianUI != null)
            {
                battleMianUI.gameObject.SetActive(flag);
            }
            if (teamARoot != null)
            {
                teamARoot.SetActive(flag);
            }
            if (teamBRoot != null)
            {
                teamBRoot.SetActive(flag);
            }
        }

        /// <summary>
        /// 认输
        /// </summary>
        public virtual void GiveUp()
        {
            PhaseResult();
        }
        /// <summary>
        /// 胜利
        /// </summary>
        public virtual void Win()
        {
            PhaseResult();
        }

        /// <summary>
        /// 清理战场
        /// </summary>
        protected void Clear()
        {
            mCharacterList.Clear();
            TimeScaleManager.instance.Clear();
            mEffectManager = new BattleExSkillEffectManager(this);
            mBuffManager = new BattleExBuffManager(this);
            mFlyItemManager = new BattleExSkillFlyItemManager(this);
            if (teamARoot == null)
            {
                teamARoot = new GameObject("teamARoot");
            }
            if (teamBRoot == null)
            {
                teamBRoot = new GameObject("teamBRoot");
            }
            mSuperSkillDataA = null;
            mSuperSkillDataA = new BattleData_SuperSkill();
            mSuperSkillDataB = null;
            mSuperSkillDataB = new BattleData_SuperSkill();

            preLoadList.Clear();
            preLoadInitDataList.Clear();
            preLoadOver = false;

            BEXScript_TableHelper.Initialize();
        }
        /// <summary>
        /// 析构函数
        /// </summary>
        void OnDestroy()
        {
            mEffectManager.Clear();
            mBuffManager.Clear();
            mFlyItemManager.Clear();
            if (teamARoot != null)
            {
                Destroy(teamARoot);
            }
            if (teamBRoot != null)
            {
                Destroy(teamBRoot);
            }
        }

        //添加角色到战场
        protected void AddInitChar(int charId, Int2 centerGrid, BEXScript_CharacterData data)
        {
            data.charID = charId;
            PreLoadInitData initData = new PreLoadInitData(charId, centerGrid, data);
            preLoadInitDataList.Add(initData);
        }

        protected void AddSkillPreload(QH_Data_SkillBase tabledata)
        {
            if (tabledata == null)
            {
                return;
            }

            if (!tabledata.EffectResource.IsInvalid())
            {
                AddPreLoadList(tabledata.EffectResource, 1);
            }

            for (int i = 0; i < tabledata.EffectList.Count; i++)
            {
                int skillEffectid = tabledata.EffectList[i];
                QH_Data_SkillEffect skilleffecttable = TableManager.Instance.TableSkillEffect.GetElement(skillEffectid);
                if (skilleffecttable == null)
                {
                    continue;
                }

                int buffid = skilleffecttable.BuffID;
                while (!buffid.IsInvalid())
                {
                    QH_Data_Buff bufftable = TableManager.Instance.TableBuff.GetElement(buffid);
                    if (bufftable == null)
                    {
                        break;
                    }
                    if (!bufftable.EffectResource.IsInvalid())
                    {
                        AddPreLoadList(bufftable.EffectResource, 1);
                    }
                    buffid = bufftable.NextBuffID;
                }

                SKILLEFFECT_TYPE type = (SKILLEFFECT_TYPE)skilleffecttable.EffectType;
                CoroutineParam param = new CoroutineParam();
                for (int gg = 0; gg < skilleffecttable.SoundResource.Count; gg++)
                {
                    string voice = skilleffecttable.SoundResource[gg].ToLower();
                    if (!string.IsNullOrEmpty(voice))
                    {
                        ResourceManager.Instance.LoadResource(voice, param, false, typeof(AudioClip));
                    }
                }
                for (int gg = 0; gg < skilleffecttable.SoundResource2.Count; gg++)
                {
                    string voice = skilleffecttable.SoundResource2[gg].ToLower();
                    if (!string.IsNullOrEmpty(voice))
                    {
                        ResourceManager.Instance.LoadResource(voice, param, false, typeof(AudioClip));
                    }
                }
                switch (type)
                {
                    case SKILLEFFECT_TYPE.BACKGROUND:
                    case SKILLEFFECT_TYPE.BONE_RESOURCE:
                    case SKILLEFFECT_TYPE.FLYITEM:
                        {
                            if (!skilleffecttable.EffectResource.IsInvalid())
                            {
                                AddPreLoadList(skilleffecttable.EffectResource, 1);
                            }
                            if (!skilleffecttable.FlyEndResource.IsInvalid())
                            {
                                AddPreLoadList(skilleffecttable.FlyEndResource, 1);
                            }
                        }
                        break;
                }

            }
        }
        protected void AddPreLoadList(string resourcePath, int count)
        {
            resourcePath = resourcePath.ToLower();
            if (!preLoadList.ContainsKey(resourcePath))
            {
                preLoadList.Add(resourcePath, 0);
            }
            preLoadList[resourcePath] += count;
        }
        protected virtual void Start_Swpan()
        {
            for (int i = 0; i < preLoadList.Count; i++)
            {
                string path = preLoadList.keyList[i];
                int count = preLoadList[path];
                BattlePoolManagerEX.current.SpawnModel(path, count);
            }
        }

        /// <summary>
        /// 先于OnStart() 第一个被调用
        /// 提前准备一些数据和资源等
        /// 预加载 预准备 OnStart执行之前
        /// 这时候还不能加载资源
        /// 因为AddSceneAI的时候还没监听场景创建完成事件
        /// 但是可以输入场景ID table数据和准备一些列表等数据
        /// 这些在OnStart里面无法准备
        /// 只能提前到AI真正启动之前准备
        /// </summary>
        public virtual bool PreInitialize(params object[] objs)
        {
            if (objs.Length < 1) return false;
            Clear();
            bexData = (Cm_BEX_Data)objs[0];
            currentSceneId = bexData.sceneId;
            if (bexData.resultCode != 0)
            {
                LogManager.Instance.LogError("BattleScript Error: \n{0}", bexData.errorMessage);
            }

            preLoadList.Clear();
            preLoadInitDataList.Clear();
            QHDictionary<BATTLE_SIDE, QHDictionary<int, Sm_Common_Battle_Hero>> herolist = new QHDictionary<BATTLE_SIDE, QHDictionary<int, Sm_Common_Battle_Hero>>();
            herolist.Add(BATTLE_SIDE.A, new QHDictionary<int, Sm_Common_Battle_Hero>());
            herolist.Add(BATTLE_SIDE.B, new QHDictionary<int, Sm_Common_Battle_Hero>());
            for (int i = 0; i < bexData.heroAInit.Count; i++)
            {
                Sm_Common_Battle_Hero tmphero = bexData.heroAInit[i];
                if (!herolist[BATTLE_SIDE.A].ContainsKey(tmphero.heroId))
                {
                    herolist[BATTLE_SIDE.A].Add(tmphero.heroId, tmphero);
                }
                else
                {
                    LogManager.Instance.LogError("herolist[BATTLE_SIDE.A].ContainsKey {0}", tmphero.heroId);
                }
            }

            for (int i = 0; i < bexData.heroBInit.Count; i++)
            {
                Sm_Common_Battle_Hero tmphero = bexData.heroBInit[i];
                if (!herolist[BATTLE_SIDE.B].ContainsKey(tmphero.heroId))
                {
                    herolist[BATTLE_SIDE.B].Add(tmphero.heroId, tmphero);
                }
                else
                {
                    LogManager.Instance.LogError("herolist[BATTLE_SIDE.B].ContainsKey {0}", tmphero.heroId);
                }
            }

            for (int i = 0; i < bexData.teamInit.Count; i++)
            {
                Cm_BEX_TeamInit tmpinit = bexData.teamInit[i];
                if (tmpinit.type == (int)CHARACTERTYPE.PLAYER)
                {
                    QH_Data_HeroBase tmpbase = TableManager.Instance.TableHeroBase.GetElement(tmpinit.tableId);
                    if (tmpbase == null)
                    {
                        LogManager.Instance.LogError("SceneAI_BattleAuto.PreInitialize Error! HeroBase.xls does not contain ID = {0}", tmpinit.tableId);
                        continue;
                    }
                    AddPreLoadList(tmpbase.ModelResource, 1);

                    if (herolist.ContainsKey(tmpinit.side))
                    {
                        if (herolist[tmpinit.side].ContainsKey(tmpinit.tableId))
                        {
                            // 新的共通数据转换
                            BEXScript_HeroData heroData = new BEXScript_HeroData(herolist[tmpinit.side][tmpinit.tableId], tmpinit.side);

                            AddInitChar(tmpinit.charId, Int2.Parse(tmpinit.centerP), heroData);

                            if (tmpinit.side == BATTLE_SIDE.A)
                            {
                                List<Sm_Common_Battle_Skill> tmpskills = herolist[tmpinit.side][tmpinit.tableId].skills;
                                for (int j = 0; j < tmpskills.Count; j++)
                                {
                                    if (tmpskills[j].level <= 0)
                                    {
                                        continue;
                                    }
                                    QH_Data_SkillBase tmpskilltable = TableManager.Instance.TableSkillBase.GetElement(tmpskills[j].id);
                                    AddSkillPreload(tmpskilltable);
                                }

                                if (heroData.mTableData != null)
                                {
                                    for (int j = 0; j < heroData.mTableData.AttackOrder.Count; j++)
                                    {
                                        int skillId = heroData.mTableData.AttackOrder[j];

                                        QH_Data_SkillBase tmpskilltable = TableManager.Instance.TableSkillBase.GetElement(skillId);
                                        AddSkillPreload(tmpskilltable);

                                    }

                                    for (int j = 0; j < heroData.mTableData.FirstAttackOrder.Count; j++)
                                    {
                                        int skillId = Convert.ToInt32(heroData.mTableData.FirstAttackOrder[j].field1);

                                        QH_Data_SkillBase tmpskilltable = TableManager.Instance.TableSkillBase.GetElement(skillId);
                                        AddSkillPreload(tmpskilltable);

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    QH_Data_NewBarrracks tmpNewBase = TableManager.Instance.TableNewBarrracks.GetElement(tmpinit.tableId);
                    if (tmpNewBase == null)
                    {
                        LogManager.Instance.LogError("SceneAI_BattleAuto.PreInitialize Error! TableNewBarrracks.xls does not contain ID = {0}", tmpinit.tableId);
                        continue;
                    }
                    string modelpath = tmpNewBase.Model;
                    if (!string.IsNullOrEmpty(modelpath))
                    {
                        modelpath = modelpath.ToLower();
                        if (modelpath.Contains("soldiersex"))
                        {
                            if (tmpinit.side == BATTLE_SIDE.A)
                            {
                                modelpath = modelpath + "_blue";
                            }
                            else if (tmpinit.side == BATTLE_SIDE.B)
                            {
                                modelpath = modelpath + "_red";
                            }
                        }
                    }
                    else
                    {
                        LogManager.Instance.LogError("SceneAI_BattleAuto.PreInitialize Error! TableNewBarrracks.xls ID = {0} don't have model", tmpinit.tableId);
                        continue;
                    }
                    AddPreLoadList(modelpath, 1);

                    Sm_Common_Battle_NewSolider soldier = new Sm_Common_Battle_NewSolider();
                    soldier.soliderId = tmpinit.tableId;
                    soldier.soliderLevel = tmpinit.level;
                    // 新的共通数据转换
                    BEXScript_SoldierData soldierData = new BEXScript_SoldierData(soldier, tmpinit.side);
                    AddInitChar(tmpinit.charId, Int2.Parse(tmpinit.centerP), soldierData);
                }
            }

            resNeedCount = preLoadInitDataList.Count;// 战斗加载启动之前计划加载的资源数量 用于进度条显示

            Start_Swpan();

            timeLeft = bexData.timeLimit;

            mSuperSkillDataA.value = bexData.cpInitA;
            mSuperSkillDataB.value = bexData.cpInitB;

            return base.PreInitialize(objs);
        }
        /// <summary>
        /// 游戏启动之前进行预加载
        /// </summary>
        /// <returns></returns>
        public override IEnumerator PreLoad()
        {
            if (bexData == null)
            {
                yield break;
            }

            // 解析bex
            deserializeBEXFinish = false;
            Thread deserializeThread = ThreadManager.Instance.StartThread(new ThreadStart(InitializeActionList));

            while (!deserializeBEXFinish)
            {
                yield return new WaitForEndOfFrame();
            }

            for (int i = 0; i < preLoadInitDataList.Count; ++i)
            {
                Common.StartCoroutine(AddChar(preLoadInitDataList[i]));

                if (i % 5 == 0)
                {
                    yield return new WaitForEndOfFrame();
                }
            }

            while (resLoadedCount < resNeedCount)
            {
                yield return new WaitForEndOfFrame();
            }

#if UNITY_DEBUG
            Debug.Log("战斗角色创建完毕！");
#endif

            ThreadManager.Instance.StopThread(deserializeThread);
            preLoadOver = true;
        }

        public IEnumerator AddChar(PreLoadInitData data)
        {
            int charid = data.charId;
            int tableid = data.mData.tableID;
            data.mData.selfCenterGrid = data.centerGrid;
            CHARACTER_CLASS cs = data.mData.mClass;
            string ishero = data.mData is BEXScript_HeroData ? "Hero" : "Soldier";
            string heroname = data.mData.nameString;
            GameObject obj = new GameObject(string.Format("{0}_{3}(TID:{1}, CLASS:{2})", charid, tableid, cs, ishero) + heroname);
            BattleExCharacter character = obj.AddComponent<BattleExCharacter>();
            if (data.mData.originSide == BATTLE_SIDE.A)
            {
                Common.AddChildToGameObject(teamARoot, obj);
                Common.SetLayer(obj, LayerMask.NameToLayer("ASide"));
            }
            else if (data.mData.originSide == BATTLE_SIDE.B)
            {
                Common.AddChildToGameObject(teamBRoot, obj);
                Common.SetLayer(obj, LayerMask.NameToLayer("BSide"));
            }
            mCharacterList.Add(data.charId, character);

            yield return Common.StartCoroutine(character.Initialize(this, data.mData));

            // 暂时做按朝右流程处理
            if (data.mData.originSide == BATTLE_SIDE.A)
            {
                character.ChangeFaceTo(new Vector2(1, 0));
            }
            else if (data.mData.originSide == BATTLE_SIDE.B)
            {
                character.ChangeFaceTo(new Vector2(-1, 0));
            }

            resLoadedCount++;

            if (!character.isInitialized)
            {
                Destroy(character);
                mCharacterList.Remove(character.mCharData.charID);
            }
        }

        public void Die(int charId, DIE_TYPE type, int dieId, Int2 attackDirection)
        {
            BattleExCharacter charBase = GetCharacter(charId);
            if (charBase != null)
            {
                charBase.Die(type, dieId, attackDirection);
            }
        }

        public BattleExCharacter GetCharacter(int charId)
        {
            if (mCharacterList.ContainsKey(charId))
            {
                return mCharacterList[charId];
            }
            return null;
        }

        public void InitializeActionList()
        {
            if (bexData == null)
            {
                deserializeBEXFinish = true;
                return;
            }

            AlleFen.BattleScriptMaker.BEXScript_ActionBase[] fulllist = (AlleFen.BattleScriptMaker.BEXScript_ActionBase[])JsonHelper.DeserializeObject(bexData.actionList, typeof(AlleFen.BattleScriptMaker.BEXScript_ActionBase[]));
            if (fulllist != null)
            {
                for (int i = 0; i < fulllist.Length; i++)
                {
                    AlleFen.BattleScriptMaker.BEXScript_ActionBase tmp = fulllist[i];
                    if (tmp.k == BATTLEEX_SCRIPTTYPE.M)
                    {
                        // 移动数据处理
                        AlleFen.BattleScriptMaker.BEXScript_ActionMove tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionMove();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.H)
                    {
                        // 伤害
                        AlleFen.BattleScriptMaker.BEXScript_ActionDamage tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionDamage();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.N)
                    {
                        // 普通技能
                        AlleFen.BattleScriptMaker.BEXScript_ActionNormalSkill tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionNormalSkill();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.S)
                    {
                        // 爆发技
                        AlleFen.BattleScriptMaker.BEXScript_ActionSuperSkill tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionSuperSkill();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.B)
                    {
                        // buffer
                        AlleFen.BattleScriptMaker.BEXScript_ActionBuff tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionBuff();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.E)
                    {
                        // 效果
                        AlleFen.BattleScriptMaker.BEXScript_ActionEffect tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionEffect();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.C)
                    {
                        // 死亡 角色消失
                        AlleFen.BattleScriptMaker.BEXScript_ActionDie tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionDie();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.F)
                    {
                        // 抛射物
                        AlleFen.BattleScriptMaker.BEXScript_ActionFlyItem tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionFlyItem();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.Y)
                    {
                        // 技能位移
                        AlleFen.BattleScriptMaker.BEXScript_ActionSkillMove tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionSkillMove();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.W)
                    {
                        // 技能位移
                        AlleFen.BattleScriptMaker.BEXScript_ActionSkillWarp tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionSkillWarp();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.A)
                    {
                        // emotion 暂时没有启用
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.D)
                    {
                        // 角色朝向
                        AlleFen.BattleScriptMaker.BEXScript_ActionDirection tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionDirection();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.K)
                    {
                        // 声音
                        AlleFen.BattleScriptMaker.BEXScript_ActionSound tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionSound();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.I)
                    {
                        // 回到IDLE
                        AlleFen.BattleScriptMaker.BEXScript_ActionIdle tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionIdle();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.T)
                    {
                        // 主动技能停止
                        AlleFen.BattleScriptMaker.BEXScript_ActionSkillStop tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionSkillStop();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.V)
                    {
                        // 镜头震动
                        AlleFen.BattleScriptMaker.BEXScript_ActionShake tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionShake();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.P)
                    {
                        // CP变化
                        AlleFen.BattleScriptMaker.BEXScript_ActionCP tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionCP();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                    else if (tmp.k == BATTLEEX_SCRIPTTYPE.O)
                    {
                        // 效果变向目标
                        AlleFen.BattleScriptMaker.BEXScript_ActionEffectTarget tmpAction = new AlleFen.BattleScriptMaker.BEXScript_ActionEffectTarget();
                        tmpAction.t = tmp.t;
                        tmpAction.SetCodeClass(tmp.s);
                        AddAction(tmpAction);
                        continue;
                    }
                }
            }
            deserializeBEXFinish = true;
        }

        protected void AddAction(AlleFen.BattleScriptMaker.BEXScript_ActionBase newAction)
        {
            if (newAction == null)
            {
                return;
            }

            if (!scriptActionList.ContainsKey(newAction.t))
            {
                scriptActionList.Add(newAction.t, new QHList<AlleFen.BattleScriptMaker.BEXScript_ActionBase>());
            }

            if (!scriptActionList[newAction.t].Contains(newAction))
            {
                scriptActionList[newAction.t].Add(newAction);
            }
        }
    }
}

#endregion GALVEBEX.BattleAutoClient
