/*
 * Runs a grid-based battle between sides A and B and reports the outcome. In automatic mode,
 * MakeScript deserializes a JSON request and StartMakeScript sets the battle up through
 * InitializeData. It then steps a fixed-timestep loop of AI, buff and effect updates until one
 * side has no living hero or time runs out. Finally it compresses the recorded action list and
 * summarizes each hero's final state. In manual mode, StartManualInit does the same setup with a
 * table manager supplied by the caller, and the caller drives each tick with ManualDoNext, queuing
 * super skills through ActSkill. The buff, effect and time-scale managers are built once in the
 * constructor with a back-reference to the maker, and are cleared on every initialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AlleFen.Zip;
using AlleFen.Tab;
using AlleFen.BattleAutoClient;
using soldaNia.mProject.gameServer.protos;

namespace AlleFen.BattleScriptMaker
{
	public class BEX_ScriptMaker
    {
        /// <summary>
        /// Number of round-robin buckets in UpdateAIManual. On each call, only characters whose
        /// list index modulo AIMAX equals aiIndex are updated.
        /// </summary>
        protected const int AIMAX = 10;
        
        public BATTLE_STYLE style;
	    protected Sm_BEX_Data mData;
        public  List<BEXScript_ActionBase> currentList;
        public BEXScript_Table currentTable;
        public QHDictionary<int, BEXScript_Character> mCharacterList;
        public QHDictionary<int, BEXScript_Character> mHeroList;
	    public BEXScript_CPData teamAcp;
	    public BEXScript_CPData teamBcp;
        /// <summary>
        /// Next character id. It is reset to 0 in InitializeData and incremented once per hero and
        /// per soldier, so ids follow creation order: each A hero followed by its soldiers, then
        /// the same for B.
        /// </summary>
        public int charIdCount = 0;
        public BATTLE_SIDE lastWinSide;
        public BEXScript_BuffManager mBuffManager;
        public BEXScript_EffectManager mEffectManager;
        public TableManager mTableManager;
        /// <summary>
        /// Columns between centerGrid and a side's first formation column, applied in that side's
        /// direction by InitTeam.
        /// </summary>
        protected int gStartOffset = 2;
        /// <summary>
        /// Remaining battle time. It starts at data.timeLimit and drops by timeScale per automatic
        /// tick or by deltaTime per manual tick.
        /// </summary>
        protected float timeLeft;
        /// <summary>
        /// Tick counter that AddAction copies onto each action, so all actions from one tick share
        /// the same t.
        /// </summary>
        public int timeStamp;
        public Cm_BEX_Data finalData;
        public BattleConfig battleConfig;
        /// <summary>
        /// Ids of characters currently casting a super skill. SetCharacterActSkill adds them, and
        /// they are removed when they die or through RemoveCharacterActSkill.
        /// </summary>
        public QHList<int> currentSuperSkillCharacters = new QHList<int>();
        public bool isAutoSkill = false;
        public BEXScript_TimeScaleManager mTimeScaleManager;
        public BEXScript_TableConfig mTableConfig;
        /// <summary>
        /// Manual-mode queue of ids requested through ActSkill. It is drained at the start of the
        /// next ManualDoNext tick.
        /// </summary>
        public QHList<int> nextSkillCharacterList = new QHList<int>();
        /// <summary>
        /// Side A character whose skill drives the slow-motion in RefreshSkillSlow; -1 means none.
        /// </summary>
        public int currentSkillCharId = -1;

        /// <summary>
        /// Bucket that UpdateAIManual serves next; it cycles 0..AIMAX-1.
        /// </summary>
        protected int aiIndex = 0;
        /// <summary>
        /// Time accumulated per bucket since that bucket was last served. It starts with five
        /// entries and is padded up to AIMAX before first use.
        /// </summary>
        protected List<float> deltaTimes = new List<float>() {0f, 0f, 0f, 0f, 0f};

        /// <summary>
        /// Tables, config and grid are not created here. They appear only in InitializeData, so a
        /// maker must be initialized before it is stepped.
        /// </summary>
        public BEX_ScriptMaker()
        {
            currentList = new List<BEXScript_ActionBase>();
            mCharacterList = new QHDictionary<int, BEXScript_Character>();
            mHeroList = new QHDictionary<int, BEXScript_Character>();
            mBuffManager = new BEXScript_BuffManager(this);
            mEffectManager = new BEXScript_EffectManager(this);
            mTimeScaleManager = new BEXScript_TimeScaleManager(this);
        }

        /// <summary>
        /// One-shot automatic path. A fresh maker is used per call, so no state carries over
        /// between requests. The final Replace calls strip every newline, tab and carriage return
        /// from the whole serialized text, including those inside string values such as
        /// errorMessage.
        /// </summary>
        public static string MakeScript(string jsondata)
        {
            BEX_ScriptMaker a = new BEX_ScriptMaker();
            Sm_BEX_Data sbd = (Sm_BEX_Data)JsonHelper.DeserializeObject(jsondata, typeof(Sm_BEX_Data));
            Cm_BEX_Data cbd = a.StartMakeScript(sbd);
            string res = JsonHelper.SerializeObject(cbd);
            return res.Replace("\n", string.Empty).Replace("\t", string.Empty).Replace("\r", string.Empty);
        }

	    /// <summary>
	    /// Falls back to 0 before any request has been loaded.
	    /// </summary>
	    protected float timeLimit
	    {
		    get
		    {
			    if (mData != null)
				    return mData.timeLimit;
			    return 0;
		    }
	    }

	    protected int sceneId
	    {
		    get
		    {
			    if (mData != null)
				    return mData.sceneId;
			    return -1;
		    }
	    }

        /// <summary>
        /// Fixed step of the automatic loop; 0.1 is the fallback before any request has been
        /// loaded.
        /// </summary>
        public float timeScale
	    {
		    get
		    {
			    if (mData != null)
				    return mData.timeScale;
			    return 0.1f;
		    }
	    }

        /// <summary>
        /// Exceptions do not propagate out of this method. They become resultCode 10001 for
        /// TabErrorException, 10002 for FormulaFxException and 10000 otherwise, with the exception
        /// text stored in errorMessage. The actions recorded so far and the hero states are still
        /// written out.
        /// </summary>
        public Cm_BEX_Data StartMakeScript(Sm_BEX_Data data)
        {
            style = BATTLE_STYLE.AUTO;
            finalData = new Cm_BEX_Data();
            try {
                InitializeData(data, true);
                // Each iteration lowers timeLeft and advances timeStamp before checking for a
                // finish, so the deciding tick is counted in actionTimeCount. For example, a limit
                // of 90 with timeScale 0.1 allows about 900 ticks. Within a tick the order is AI,
                // then buffs, then effects.
                while (timeLeft > 0)
                {
                    timeLeft -= timeScale;
                    timeStamp++;
                    if (CheckIsFinish())
                        break;
                    UpdateAI(timeScale);
                    UpdateBuff(timeScale);
                    UpdateEffect(timeScale);
                }
                // Time ran out while both sides still had a living hero, so the result is a draw.
                // CheckIsFinish also sets lastWinSide itself when it returns true.
                if (timeLeft <= 0 && !CheckIsFinish())
                {
                    lastWinSide = BATTLE_SIDE.NONE;
                }
            }
            catch (Exception e) {
                if (e is TabErrorException) {
                    finalData.resultCode = 10001;
                } else if (e is FormulaFxException) {
                    finalData.resultCode = 10002;
                } else {
                    finalData.resultCode = 10000;
                }
                finalData.errorMessage = e.ToString();
            }

            // This runs after the error handling, so a list cut short by an exception is also
            // converted before serialization.
            for (int i = 0; i < currentList.Count; i++)
            {
                currentList[i].ToScript();
            }

            string actionlist = JsonHelper.SerializeObject(currentList);

	        // The action list is serialized to JSON and then compressed by ZipHelper into the
	        // string field.
	        finalData.actionList = ZipHelper.CompressString(actionlist);
            finalData.sceneId = sceneId;
            // Truncates to one decimal place: 12.37 becomes 123 and then 12.3, while a slightly
            // negative -0.05 becomes (int)(-0.5) = 0 and then 0.
            finalData.timeLeft = (int)(timeLeft*10)/10f;
            finalData.timeLimit = timeLimit;
            finalData.timeScale = timeScale;
            finalData.winSide = lastWinSide;
            finalData.actionTimeCount = timeStamp;
            finalData.extendField = data.extendField;
            Cm_BEX_TeamState teamAData = new Cm_BEX_TeamState();
            teamAData.cp = teamAcp != null ? teamAcp.value : 0f;
            teamAData.heros.Clear();
            // Team A summary. hp is clamped to the range 0 to MAXHP before the int cast, so hp
            // 1200 with MAXHP 1000 reports 1000, and hp -30 reports 0.
            for (int i = 0; i < mHeroList.keyList.Count; i++)
            {
                int key = mHeroList.keyList[i];
                BEXScript_HeroData hero = mHeroList[key].mData as BEXScript_HeroData;
                if (hero.originSide != BATTLE_SIDE.A)
                    continue;
                Cm_BEX_HeroState heroData = new Cm_BEX_HeroState(hero.charID,hero.tableID);
                heroData.hp = (int)Math.Max(Math.Min(hero.hp, hero.GetAttr(HERO_ATTR.MAXHP)), 0);
                heroData.maxHp = (int)hero.GetAttr(HERO_ATTR.MAXHP);
                heroData.soldierCount = hero.soldierLeft;
                // If the battle ended by elimination before time ran out, heroes of the losing
                // side report zero hp and zero soldiers whatever their stored values. After a
                // timeout (timeLeft <= 0) the actual values are kept.
                if (lastWinSide != hero.originSide && timeLeft > 0) {
                    heroData.hp = 0;
                    heroData.soldierCount = 0;
                }
                teamAData.heros.Add(heroData);
            }
            finalData.finalTeamA = teamAData;

            // Team B summary, built with the same clamping and loser-zeroing rules as team A.
            Cm_BEX_TeamState teamBData = new Cm_BEX_TeamState();
            teamBData.cp = teamBcp != null ? teamBcp.value : 0f;
            for (int i = 0; i < mHeroList.keyList.Count; i++)
            {
                int key = mHeroList.keyList[i];
                BEXScript_HeroData hero = mHeroList[key].mData as BEXScript_HeroData;
                if (hero.originSide != BATTLE_SIDE.B)
                    continue;
                Cm_BEX_HeroState heroData = new Cm_BEX_HeroState(hero.charID, hero.tableID);
                heroData.hp = (int)Math.Max(Math.Min(hero.hp, hero.GetAttr(HERO_ATTR.MAXHP)), 0);
                heroData.maxHp = (int)hero.GetAttr(HERO_ATTR.MAXHP);
                heroData.soldierCount = hero.soldierLeft;
                if (lastWinSide != hero.originSide && timeLeft > 0)
                {
                    heroData.hp = 0;
                    heroData.soldierCount = 0;
                }
                teamBData.heros.Add(heroData);
            }
            finalData.finalTeamB = teamBData;

            return finalData;
        }

        /// <summary>
        /// Manual setup. withTable is false, so any tableData in the request is ignored in favor of
        /// the caller's tableManager. Setup errors get the same result codes as in StartMakeScript,
        /// and the return value is the initial snapshot from GetManualFinalData.
        /// </summary>
        public Cm_BEX_Data StartManualInit(Sm_BEX_Data data, TableManager tableManager)
        {
            style = BATTLE_STYLE.MANUAL;
            finalData = new Cm_BEX_Data();
            nextSkillCharacterList.Clear();
            try
            {
                mTableManager = tableManager;
                InitializeData(data, false);
            }
            catch (Exception e)
            {
                if (e is TabErrorException)
                {
                    finalData.resultCode = 10001;
                }
                else if (e is FormulaFxException)
                {
                    finalData.resultCode = 10002;
                }
                else
                {
                    finalData.resultCode = 10000;
                }
                finalData.errorMessage = e.ToString();
            }
            return GetManualFinalData();
        }

        /// <summary>
        /// One caller-driven tick. currentList is cleared first, so afterwards it holds only this
        /// tick's actions. Queued super skills fire before the AI update, each one only if its
        /// character still exists, is alive and CanSuperSkill. The return value is true when the
        /// battle is over, and cpA carries team A's cp after the tick.
        /// </summary>
        public bool ManualDoNext(out float cpA, float deltaTime)
        {
            currentList.Clear();
            bool isFinish = false;
            bool isCheckFnish = false;
            if (timeLeft > 0)
            {
                timeLeft -= deltaTime;
                timeStamp++;
                isCheckFnish = CheckIsFinish();
                if (isCheckFnish)
                {
                    isFinish = true;
                }
                else
                {
                    while (nextSkillCharacterList.Count > 0)
                    {
                        BEXScript_Character character = GetCharacter(nextSkillCharacterList[0]);
                        if (character != null && !character.IsDead() && character.CanSuperSkill())
                            character.Skill();
                        nextSkillCharacterList.RemoveAt(0);
                    }
                    UpdateAIManual(deltaTime);
                    UpdateBuff(deltaTime);
                    UpdateEffect(deltaTime);
                }
            }
            // Time has run out without any elimination, either on this tick or on an earlier one
            // (in which case nothing was simulated). The result is reported as a finished draw. A
            // winner found by CheckIsFinish on this tick is kept even if the same tick also
            // exhausted the time.
            if (timeLeft <= 0 && !isCheckFnish)
            {
                lastWinSide = BATTLE_SIDE.NONE;
                isFinish = true;
            }
            cpA = teamAcp.value;
            return isFinish;
        }
       
        /// <summary>
        /// The skill is queued rather than cast, so it runs at the start of the next ManualDoNext.
        /// A repeated request for an id already queued still returns true but is not added twice.
        /// Every request is refused while isAutoSkill is set.
        /// </summary>
        public bool ActSkill(int charId)//手动放技能,有就返回true，没有返回false
        {
            if(isAutoSkill)
                return false;
            BEXScript_Character character = GetCharacter(charId);
            if (character.CanSuperSkill())
            {
                if (!nextSkillCharacterList.Contains(charId))
                    nextSkillCharacterList.Add(charId);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks a living character as casting; characters with hp &lt;= 0 are ignored. Only a side
        /// A caster becomes currentSkillCharId, so only A's skills trigger the slow-motion, and a
        /// later A caster replaces an earlier one.
        /// </summary>
        public void SetCharacterActSkill(int charId)
        {
            BEXScript_CharacterData character = GetCharacterData(charId);
            if (character.hp <= 0)
                return;
            if (!currentSuperSkillCharacters.Contains(charId))
                currentSuperSkillCharacters.Add(charId);
            if (character.originSide == BATTLE_SIDE.A)
            {
                currentSkillCharId = charId;
            }
            RefreshSkillSlow();
        }

        /// <summary>
        /// The slow-motion focus is cleared only if it belongs to the removed character. The
        /// refresh afterwards then either restores normal speed for everyone or keeps the remaining
        /// focus.
        /// </summary>
        public void RemoveCharacterActSkill(int charId)
        {
            if (currentSuperSkillCharacters.Contains(charId))
                currentSuperSkillCharacters.Remove(charId);
            if (currentSkillCharId == charId)
            {
                currentSkillCharId = -1;
            }
            RefreshSkillSlow();
        }

        /// <summary>
        /// Has an effect only in manual mode. While a focus is set, the focus character runs at
        /// speed 1 and every other character runs at Battle.Skill.SlowRate; a rate of 0.3 would put
        /// them at 0.3. Without a focus, everyone runs at 1.
        /// </summary>
        protected void RefreshSkillSlow()
        {
            if(style != BATTLE_STYLE.MANUAL)
                return;
            float slow = battleConfig.GetFloatValue("Battle.Skill.SlowRate");
            for (int i = 0; i < mCharacterList.keyList.Count; i++)
            {
                int key = mCharacterList.keyList[i];
                BEXScript_Character character = mCharacterList[key];
                if (currentSkillCharId != -1)
                {
                    if (key == currentSkillCharId)
                    {
                        character.timeSpeed = 1;
                    }else{
                        character.timeSpeed = slow;
                    }
                }
                else{
                    character.timeSpeed = 1;
                    
                }
            }
        }

        /// <summary>
        /// Snapshot for the manual caller, with no action list. Existing team state objects are
        /// reused and their hero lists cleared, so repeated calls do not pile up entries. Heroes
        /// use the same clamping and loser-zeroing rules as StartMakeScript.
        /// </summary>
        public Cm_BEX_Data GetManualFinalData()
        {
            finalData.actionList = String.Empty;
            finalData.sceneId = sceneId;
            finalData.timeLeft = (int)(timeLeft*10)/10f;
            finalData.timeLimit = timeLimit;
            finalData.timeScale = timeScale;
            finalData.winSide = lastWinSide;
            finalData.actionTimeCount = timeStamp;
            finalData.extendField = mData.extendField;

            if(finalData.finalTeamA == null)
                finalData.finalTeamA = new Cm_BEX_TeamState();
            Cm_BEX_TeamState teamAData = finalData.finalTeamA;
            teamAData.cp = teamAcp != null ? teamAcp.value : 0f;
            teamAData.heros.Clear();
            for (int i = 0; i < mHeroList.keyList.Count; i++)
            {
                int key = mHeroList.keyList[i];
                BEXScript_HeroData hero = mHeroList[key].mData as BEXScript_HeroData;
                if (hero.originSide != BATTLE_SIDE.A)
                    continue;
                Cm_BEX_HeroState heroData = new Cm_BEX_HeroState(hero.charID, hero.tableID);
                heroData.hp = (int)Math.Max(Math.Min(hero.hp, hero.GetAttr(HERO_ATTR.MAXHP)), 0);
                heroData.maxHp = (int)hero.GetAttr(HERO_ATTR.MAXHP);
                heroData.soldierCount = hero.soldierLeft;
                if (lastWinSide != hero.originSide && timeLeft > 0)
                {
                    heroData.hp = 0;
                    heroData.soldierCount = 0;
                }
                teamAData.heros.Add(heroData);
            }

            if(finalData.finalTeamB == null)
                finalData.finalTeamB = new Cm_BEX_TeamState();
            Cm_BEX_TeamState teamBData = finalData.finalTeamB;
            teamBData.cp = teamBcp != null ? teamBcp.value : 0f;
            teamBData.heros.Clear();
            for (int i = 0; i < mHeroList.keyList.Count; i++)
            {
                int key = mHeroList.keyList[i];
                BEXScript_HeroData hero = mHeroList[key].mData as BEXScript_HeroData;
                if (hero.originSide != BATTLE_SIDE.B)
                    continue;
                Cm_BEX_HeroState heroData = new Cm_BEX_HeroState(hero.charID, hero.tableID);
                heroData.hp = (int)Math.Max(Math.Min(hero.hp, hero.GetAttr(HERO_ATTR.MAXHP)), 0);
                heroData.maxHp = (int)hero.GetAttr(HERO_ATTR.MAXHP);
                heroData.soldierCount = hero.soldierLeft;
                if (lastWinSide != hero.originSide && timeLeft > 0)
                {
                    heroData.hp = 0;
                    heroData.soldierCount = 0;
                }
                teamBData.heros.Add(heroData);
            }
            return finalData;
        }

	    /// <summary>
	    /// Resets all per-battle state, then builds the setup in order: tables (in automatic mode),
	    /// then BattleConfig, then grid sizes and the grid, then both CP bars, then heroes and
	    /// soldiers, then OnInitialize for living characters, and finally scene buffs for living
	    /// characters. Character lists are replaced rather than cleared.
	    /// </summary>
	    protected void InitializeData(Sm_BEX_Data data, bool withTable)
        {
            if(currentTable != null)
            {
                currentTable = null;
            }
            currentList.Clear();
            mCharacterList = new QHDictionary<int, BEXScript_Character>();
            mHeroList = new QHDictionary<int, BEXScript_Character>();
            mData = data;
            charIdCount = 0;
            lastWinSide = BATTLE_SIDE.NONE;
            timeLeft = data.timeLimit;
            timeStamp = 0;
            mBuffManager.Clear();
            mEffectManager.Clear();
            // Automatic mode builds its TableManager from the name/data pairs carried in the
            // request.
            if (withTable) {
                QHDictionary<string, QHTabTable> tableManager = new QHDictionary<string, QHTabTable>();
                for(int i = 0; i<data.tableData.Count;i++)
                {
                    string tableName = data.tableData[i].name;
                    string tableData = data.tableData[i].data;
                    tableManager.Add(tableName, new QHTabTable(tableName, tableData));
                }

                mTableManager = new TableManager();
                mTableManager.Initialize(tableManager);
                tableManager = null;
            }

            battleConfig = new BattleConfig();
            battleConfig.Initialize(this);

            mTableConfig = new BEXScript_TableConfig();
            mTableConfig.worldGridSize = battleConfig.GetInt2Value("Battle.worldGridSize");
            mTableConfig.teamGridSize = battleConfig.GetInt2Value("Battle.teamGridSize");
            mTableConfig.worldGrid3DSize = battleConfig.GetFloat2Value("Battle.worldGrid3DSize");
            currentTable = new BEXScript_Table(mTableConfig.worldGridSize.field1, mTableConfig.worldGridSize.field2);
            float max = battleConfig.GetFloatValue("Battle.CpBarMax");
            float cpasegrid = battleConfig.GetFloatValue("Battle.CpPerPoint");
            float elapse = battleConfig.GetFloatValue("Battle.CpRecoverSpeed");
            teamAcp = new BEXScript_CPData(0,max,cpasegrid, elapse);
            teamBcp = new BEXScript_CPData(0, max, cpasegrid, elapse);
            // A negative cp in the request means the configured Battle.CpBarInit is used. Zero or
            // any positive value is taken as given.
            if (data.cpA < 0)
                teamAcp.value = battleConfig.GetFloatValue("Battle.CpBarInit");
            else
                teamAcp.value = data.cpA;
            if (data.cpB < 0)
                teamBcp.value = battleConfig.GetFloatValue("Battle.CpBarInit");
            else
                teamBcp.value = data.cpB;

            finalData.cpInitA = teamAcp.value;
            finalData.cpInitB = teamBcp.value;

            if (mData != null)
            {
                // Formation slots per row: world height divided by team block height. With heights
                // 12 and 4, dif is 3, so real index 5 maps to slot (1, 2). An unmatched loc yields
                // -1, which gives slot (0, -1) because C# remainder keeps the sign.
                int dif = mTableConfig.worldGridSize.field2 / mTableConfig.teamGridSize.field2;
                for (int i = 0; i < mData.teamAHeroList.Count; i++)
                {
                    Sm_Common_Battle_Hero heroInit = mData.teamAHeroList[i];
                    int heroPosIndex = GetHeroLocalRealIndex(heroInit.loc);
                    Int2 gridIndex = new Int2(heroPosIndex / dif, heroPosIndex % dif);
                    InitTeam(gridIndex, heroInit, BATTLE_SIDE.A);
                    finalData.heroAInit.Add(heroInit);
                    
                }
                for (int i = 0; i < mData.teamBHeroList.Count; i++)
                {
                    Sm_Common_Battle_Hero heroInit = mData.teamBHeroList[i];
                    int heroPosIndex = GetHeroLocalRealIndex(heroInit.loc);
                    Int2 gridIndex = new Int2(heroPosIndex / dif, heroPosIndex % dif);
                    InitTeam(gridIndex, heroInit, BATTLE_SIDE.B);
                    finalData.heroBInit.Add(heroInit);
                }
            }
            // Runs only after every character has been created and placed.
            for (int i = 0;i<mCharacterList.Count;i++)
            {
                int key = mCharacterList.keyList[i];
                BEXScript_Character character = mCharacterList[key];
                if (character.IsDead())
                    continue;
                character.OnInitialize();
            }

	        // Each (id, level) pair in BuffIdA is applied to every living side A character,
	        // soldiers included, and likewise BuffIdB for side B. If no scene row is found, no
	        // buffs are added.
	        QH_Data_SceneList scene = mTableManager.TableSceneList.GetElement(sceneId);
	        if (scene != null) {
		        for(int i = 0; i < scene.BuffIdA.Count; i++) {
			        int buffId = scene.BuffIdA[i].field1;
			        int buffLevel = scene.BuffIdA[i].field2;
			        for(int j = 0; j < mCharacterList.Count; j++) {
				        int key = mCharacterList.keyList[j];
				        BEXScript_Character character = mCharacterList[key];
				        if (character.IsDead())
					        continue;
				        if (character.mData.originSide == BATTLE_SIDE.A) {
					        character.AddBuff(buffId, buffLevel);
				        }
			        }
		        }

		        for (int i = 0; i < scene.BuffIdB.Count; i++)
		        {
			        int buffId = scene.BuffIdB[i].field1;
			        int buffLevel = scene.BuffIdB[i].field2;
			        for (int j = 0; j < mCharacterList.Count; j++)
			        {
				        int key = mCharacterList.keyList[j];
				        BEXScript_Character character = mCharacterList[key];
				        if (character.IsDead())
					        continue;
				        if (character.mData.originSide == BATTLE_SIDE.B)
				        {
					        character.AddBuff(buffId, buffLevel);
				        }
			        }
		        }
	        }
        }

        /// <summary>
        /// Overwrites the action's t with the current tick before appending it.
        /// </summary>
        public void AddAction(BEXScript_ActionBase newaction)
        {
            newaction.t = timeStamp;
            currentList.Add(newaction);
        }

        /// <summary>
        /// Places one hero and its soldiers inside that hero's formation block. direct is -1 for A,
        /// so A's blocks extend toward lower columns from the centre and B's toward higher ones.
        /// Example: centre column 20, offset 2, block 3 wide and 4 high, slot (1, 2) on side A
        /// gives 18 - 3 = 15 and row 8; the hero goes to (15, 10).
        /// </summary>
        protected void InitTeam(Int2 startIndex, Sm_Common_Battle_Hero hero, BATTLE_SIDE side)
        {
            if(hero == null)
            {
                throw new Exception("InitTeam Error. Sm_Common_Battle_Hero or Sm_Common_Battle_Soldier is null!!");
            }
            Int2 worldSize = mTableConfig.teamGridSize;
            int direct = (side == BATTLE_SIDE.A ? -1 : 1);
            int worldWidth = mTableConfig.centerGrid.field1 + direct * gStartOffset;
            int worldHeigth = 0;
            int offSetWidth = worldWidth + direct * startIndex.field1 * worldSize.field1;
            int offSetHigth = worldHeigth + startIndex.field2 * worldSize.field2;

            //英雄
            BEXScript_HeroData heroData = new BEXScript_HeroData(this, hero, side);
            // The hero stands in the middle row of its block.
            Int2 heroGrid = new Int2(offSetWidth, offSetHigth + worldSize.field2 / 2);
            AddHero(charIdCount++, hero.hpInit, heroData, heroGrid);
            //士兵
            QHList<Int2> superGrid = new QHList<Int2>();
            superGrid.Add(new Int2(0, 0));
            superGrid.Add(new Int2(1, 0));
            superGrid.Add(new Int2(-1, 0));
            superGrid.Add(new Int2(0, 1));
            superGrid.Add(new Int2(0, -1));
            for (int j = 0; j < heroData.soldierCount; j++)
            {
                BEXScript_SoldierData soldier = new BEXScript_SoldierData(this, hero.solider, side);
                Int2 soldierIndex = new Int2(offSetWidth, offSetHigth);
                bool find = false;
                // Scans columns moving away from offSetWidth in the side's direction and, within
                // each column, rows downward from offSetHigth. The first cell that fits is taken.
                for (int i = 0; i < worldSize.field1; i++)
                {
                    for (int j1 = 0; j1 < worldSize.field2; j1++)
                    {
                        //判断2倍站位格范围大格子是否有人
                        bool canPut = true;
                        for (int k = 0; k < superGrid.Count; k++)
                        {
                            int va = currentTable.GetValue(new Int2(soldierIndex.field1 + direct * i, soldierIndex.field2 + j1) + superGrid[k]);
                            if (va != -1)
                            {
                                canPut = false;
                            }
                        }
                        if (canPut) {
                            find = true;
                            soldierIndex.field1 += direct * i;
                            soldierIndex.field2 += j1;
                            break;
                        }
                    }
                    if (find)
                        break;
                }

                // Fallback when no spaced cell is free: the same scan accepts any single empty
                // cell. If that also fails, the throw is recorded by the caller as resultCode
                // 10000.
                if (!find)
                {
                    for (int i = 0; i < worldSize.field1; i++)
                    {
                        for (int j2 = 0; j2 < worldSize.field2; j2++)
                        {
                            int va = currentTable.GetValue(new Int2(soldierIndex.field1 + direct * i, soldierIndex.field2 + j2));
                            bool canPut = (va == -1);
                            if (canPut)
                            {
                                find = true;
                                soldierIndex.field1 += direct * i;
                                soldierIndex.field2 += j2;
                                break;
                            }
                        }
                        if (find)
                            break;
                    }
                }
                if (!find)
                {
                    throw new Exception("No Space for Soldier.SetGrid!");
                }

                AddSoldier(charIdCount++, soldier, soldierIndex);
                heroData.mSoldierList.Add(soldier);
            }
        }

        /// <summary>
        /// Heroes go into both lists, so they count for CheckIsFinish and the summaries. A faces
        /// LEFT and B faces RIGHT, matching A's blocks lying toward lower columns. The grid cell is
        /// marked with the id, and a teamInit record with type 1 is added.
        /// </summary>
        protected void AddHero(int id,int inithp, BEXScript_HeroData data, Int2 grid)
        {
            data.charID = id;
            BEXScript_Character character = new BEXScript_Character(this,id, data);
            data.Initialize(inithp);
            character.faceDirection = (data.originSide == BATTLE_SIDE.A ? FACE_DIR.LEFT : FACE_DIR.RIGHT);
            mCharacterList.Add(id,character);
            mHeroList.Add(id,character);
            data.SetGrid(grid);
            currentTable.SetValue(grid,id);
            Cm_BEX_TeamInit teamMate = new Cm_BEX_TeamInit();
            teamMate.charId = id;
            teamMate.centerP = grid.ToString();
            teamMate.tableId = data.tableID;
            teamMate.side = data.originSide;
            teamMate.type = 1;//0:soldier 1:hero
            finalData.teamInit.Add(teamMate);
        }

        /// <summary>
        /// Soldiers go only into mCharacterList, so CheckIsFinish and the team summaries ignore
        /// them. They still take a grid cell and a teamInit record with type 0.
        /// </summary>
        protected void AddSoldier(int id, BEXScript_SoldierData data, Int2 grid)
        {
            data.charID = id;
            BEXScript_Character character = new BEXScript_Character(this,id,data);
            data.Initialize();
            mCharacterList.Add(id,character);
            data.SetGrid(grid);
            currentTable.SetValue(grid,id);
            Cm_BEX_TeamInit teamMate = new Cm_BEX_TeamInit();
            teamMate.charId = id;
            teamMate.centerP = grid.ToString();
            teamMate.tableId = data.tableID;
            teamMate.side = data.originSide;
            teamMate.type = 0;//0:soldier 1:hero
            finalData.teamInit.Add(teamMate);
        }

	    /// <summary>
	    /// Returns null for an id that was never created.
	    /// </summary>
	    public BEXScript_CharacterData GetCharacterData(int id)
	    {
		    if (mCharacterList.ContainsKey(id))
			    return mCharacterList[id].mData;
		    return null;
	    }

        /// <summary>
        /// Returns null for an id that was never created.
        /// </summary>
        public BEXScript_Character GetCharacter(int id)
        {
            if (mCharacterList.ContainsKey(id))
                return mCharacterList[id];
            return null;
        }

        /// <summary>
        /// Unlike UpdateAI, this method records no CP action. Each call serves one bucket and
        /// passes it all the time accumulated since that bucket's last turn. For example, calls
        /// 0.02 apart serve each bucket every 10 calls with 0.2.
        /// </summary>
        protected void UpdateAIManual(float deltaTime)
        {
            teamAcp.Update(deltaTime);
            teamBcp.Update(deltaTime);

            // Dead casters are collected first and removed afterwards, because
            // RemoveCharacterActSkill changes currentSuperSkillCharacters, which is being looped
            // over.
            QHList<int> destroyList = new QHList<int>();
            for (int i = 0; i < currentSuperSkillCharacters.Count; i++) {
                int key = currentSuperSkillCharacters[i];
                BEXScript_Character character = mCharacterList[key];
                if(character.IsDead()) {
                    destroyList.Add(key);
                }
            }
            while(destroyList.Count > 0) {
                RemoveCharacterActSkill(destroyList[0]);
                destroyList.RemoveAt(0);
            }
            while (deltaTimes.Count < AIMAX)
            {
                deltaTimes.Add(0f);
            }
            for (int i = 0; i < AIMAX; i ++ )
            {
                deltaTimes[i] += deltaTime;
            }
            for (int i = 0; i < mCharacterList.Count; i++)
            {
                if(i % AIMAX != aiIndex)
                    continue;
                int key = mCharacterList.keyList[i];
                BEXScript_Character character = mCharacterList[key];
                if (character.IsDead())
                    continue;
                character.OnUpdate(deltaTimes[aiIndex]);
                if (character.isHero)
                    character.AutoSkillAct();
            }
            deltaTimes[aiIndex] = 0;
            aiIndex = (aiIndex + 1) % AIMAX;
        }

        /// <summary>
        /// Updates every living character on every tick with the full step, and records each tick's
        /// CP values for both teams as an action.
        /// </summary>
        protected void UpdateAI(float deltaTime)
	    {
		    teamAcp.Update(deltaTime);
		    teamBcp.Update(deltaTime);
		    BEXScript_ActionCP cp = new BEXScript_ActionCP();
		    cp.Initialize(teamAcp.value, teamBcp.value);
		    AddAction(cp);

            QHList<int> destroyList = new QHList<int>();
            for (int i = 0; i < currentSuperSkillCharacters.Count; i++) {
                int key = currentSuperSkillCharacters[i];
                BEXScript_Character character = mCharacterList[key];
                if(character.IsDead()) {
                    destroyList.Add(key);
                }
            }
            while(destroyList.Count > 0) {
                RemoveCharacterActSkill(destroyList[0]);
                destroyList.RemoveAt(0);
            }

            for (int i = 0; i < mCharacterList.Count; i++)
		    {
			    int key = mCharacterList.keyList[i];
			    BEXScript_Character character = mCharacterList[key];
                if (character.IsDead())
                    continue;
                character.OnUpdate(deltaTime);
                if (character.isHero)
                    character.AutoSkillAct();
		    }
	    }

        protected void UpdateBuff(float deltaTime)
        {
            mBuffManager.OnUpdate(deltaTime);
        }

        protected void UpdateEffect(float deltaTime)
        {
            mEffectManager.OnUpdate(deltaTime);
        }

        /// <summary>
        /// Counts heroes with hp &gt; 0 per side; soldiers are not counted. The side with none
        /// loses. If both reach zero on the same tick, side A is checked first, so B is declared
        /// the winner. An empty hero list never finishes, so such a battle runs until time is out.
        /// </summary>
        protected bool CheckIsFinish()
        {
            if (mHeroList.Count == 0) return false;
            int numa = 0;
            int numb = 0;
            for (int i = 0;i<mHeroList.Count;i++)
            {
                int key = mHeroList.keyList[i];
                BEXScript_CharacterData character = mHeroList[key].mData;
                if (character.hp <= 0) continue;
	            if (character.originSide == BATTLE_SIDE.A)
	            {
		            numa++;
	            }
                else if (character.originSide == BATTLE_SIDE.B)
	            {
		            numb++;
	            }
            }
            if (numa == 0)
            {
                lastWinSide  = BATTLE_SIDE.B;
                return true;
            }
            if (numb == 0)
            {
                lastWinSide = BATTLE_SIDE.A;
                return true;
            }
	        return false;
        }

        /// <summary>
        /// Finds the position of loc in the HeroSelectPosition list; if loc appears more than once,
        /// the last match wins. That position is mapped 0→5, 1→2, 2→4, 3→1, 4→3, 5→0. A loc that is
        /// absent, or found at position 6 or higher, returns -1.
        /// </summary>
        protected int GetHeroLocalRealIndex(int index) {
            QHList<int> list= battleConfig.GetIntListValue("HeroSelectPosition");
            int va = -1;
            for(int i = 0; i < list.Count; i ++) {
                if(list[i] == index) {
                    va = i;
                }
            }
            if(va == -1) {
                return -1;
            }
            switch (va) {
                case 0:
                    return 5;
                case 1:
                    return 2;
                case 2:
                    return 4;
                case 3:
                    return 1;
                case 4:
                    return 3;
                case 5:
                    return 0;
                default:
                    return -1;
            }
        }
    }

    /// <summary>
    /// COM-visible entry point with a fixed Guid. make forwards the JSON straight to MakeScript, so
    /// each call runs an independent battle.
    /// </summary>
    [Guid("8575BE6F-6929-4BD9-873E-D4D39FC4C852")]
    [ClassInterface(ClassInterfaceType.None),ComVisible(true)]
    public class BEX_ServerCaller : IBEX_ServerCaller
    {
        public string make(string argsJson)
        {
            return BEX_ScriptMaker.MakeScript(argsJson);
        }
    }
}
