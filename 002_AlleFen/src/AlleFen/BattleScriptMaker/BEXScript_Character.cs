/*
 * Runs one character of the script maker frame by frame. OnUpdate scales time by timeSpeed, ticks
 * the data and passive skills, then either advances the current action or, when there is none,
 * picks one in Command. Super skills go through CanSuperSkill and Skill, which pay the team's CP
 * and register the character as acting with the maker; Command, AddBuff and Die remove it again.
 * Damage, deaths, facing and skill moves go to the maker as script steps through AddAction, and
 * cell changes also go to the maker's table.
 */
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// A hero or soldier inside the script maker. Its current action runs until it asks Command
	/// for the next one: opening skills when their time has come, an attack (or a trigger skill)
	/// on an enemy in range, a step toward the enemies, or a short idle.
	/// </summary>
	public class BEXScript_Character
	{
		/// <summary>
		/// Seconds of idle when Command finds nothing to do, and after a buff stops the current
		/// action.
		/// </summary>
		public const float IDLE_TIME = 0.5f;

		public BEX_ScriptMaker mMaker;
		public int mCharId;
		public BEXScript_CharacterData mData;
		public BEXScript_CharacterActionBase currentAction;
		public BEXScript_Skill skillAction;
		public FACE_DIR faceDirection = FACE_DIR.RIGHT;
		/// <summary>
		/// Scales every delta the character uses: its own OnUpdate and its buff ticks in the buff
		/// manager.
		/// </summary>
		protected float _timeSpeed = 1.0f;
		/// <summary>
		/// Scaled time since OnInitialize; Command compares it with the opening skills' time
		/// points.
		/// </summary>
		protected float lifeTime = 0;
		/// <summary>
		/// Index of the next opening skill in mFirstSkillOrderList; each one is cast once.
		/// </summary>
		protected int firstSkillIndex = 0;

		public BEXScript_Character(BEX_ScriptMaker maker, int id, BEXScript_CharacterData data)
		{
			mMaker = maker;
			mCharId = id;
			mData = data;
			// Gives the data a link back to the same maker.
			data.mMaker = maker;
		}

		public bool isHero
		{
			get { return mData is BEXScript_HeroData; }
		}

		public float timeSpeed
		{
			get { return _timeSpeed; }
			set
			{
				_timeSpeed = value;
				// A running skill picks up the new speed at once.
				if (skillAction != null)
					skillAction.RefreshTimeScale();
			}
		}

		public BEXScript_CPData teamCP
		{
			get { return mData.originSide == BATTLE_SIDE.A ? mMaker.teamAcp : mMaker.teamBcp; }
		}

		public bool IsDead()
		{
			// Also true while a dead action runs with HP above 0, so a dying character counts as
			// dead.
			return mData.hp <= 0 || (currentAction != null && currentAction.mType == CHARACTER_ACTION.DEAD);
		}

		/// <summary>
		/// A soldier's reach comes from its barracks row; a hero's from the scope of its first
		/// attack's first effect.
		/// </summary>
		public void OnInitialize()
		{
			lifeTime = 0;
			firstSkillIndex = 0;
			BEXScript_SoldierData soldier = mData as BEXScript_SoldierData;
			if (soldier != null && soldier.mTableDataNewBarrracks != null)
			{
				mData.currentAttackRange = soldier.mTableDataNewBarrracks.AttackRange;
				mData.aiRange = soldier.mTableDataNewBarrracks.AIRange;
			}
			else if (mData.currentAttack != null && mData.currentAttack.mTableData != null && mData.currentAttack.mTableData.EffectList.Count > 0)
			{
				QH_Data_SkillEffect effect = mMaker.mTableManager.TableSkillEffect.GetElement(mData.currentAttack.mTableData.EffectList[0]);
				float range;
				// A PARENT scope or a scope parameter that does not parse leaves the current range
				// as it was.
				if (effect != null && (SKILLSCOPE_TYPE)effect.ScopeType != SKILLSCOPE_TYPE.PARENT && SkillScopeBase.TryParse(effect.ScopeParam, 0, out range))
					mData.currentAttackRange = range;
			}
		}

		public void OnUpdate(float deltaTime)
		{
			if (IsDead())
				return;
			// With deltaTime 0.02 and timeSpeed 1.5, lifeTime grows by 0.03 this frame.
			deltaTime *= timeSpeed;
			lifeTime += deltaTime;
			mData.OnUpdate(deltaTime);
			// Passive skills tick with scaled time whether or not an action is running.
			for (int i = 0; i < mData.mPassiveSkillList.keyList.Count; i++)
			{
				QHList<BEXScript_SkillData> skills = mData.mPassiveSkillList[mData.mPassiveSkillList.keyList[i]];
				for (int j = 0; j < skills.Count; j++)
					skills[j].OnUpdate(deltaTime);
			}
			if (currentAction == null)
				Command();
			else
				currentAction.OnUpdate(deltaTime);
		}

		public void Command()
		{
			if (IsDead())
				return;
			// Leaving a super skill takes the character out of the maker's acting list.
			if (currentAction != null && currentAction.mType == CHARACTER_ACTION.SKILL)
				mMaker.RemoveCharacterActSkill(mCharId);

			BEXScript_BuffController buff = mData.mBuffController;
			// No buff controller means nothing is blocked.
			bool canSkill = buff == null || buff.CanSkill();
			bool canAttack = buff == null || buff.CanAttack();
			bool canMove = buff == null || buff.CanMove();

			// One opening skill per Command, taken in order once its time point has passed: with
			// time points 0 and 3 the first is cast at once, the second only when lifeTime reaches
			// 3. The index moves on before the cast.
			if (canSkill && firstSkillIndex < mData.mFirstSkillOrderList.Count && lifeTime >= mData.mFirstSkillTimePoint[firstSkillIndex])
			{
				BEXScript_SkillData first = mData.mFirstSkillOrderList[firstSkillIndex++];
				CastSkill(first);
				return;
			}

			// -1 when attacks are blocked or no enemy is in range.
			int targetId = canAttack ? BEXScript_CharacterActionHelper.FindCharInRange(mMaker, this, mData.selfCenterGrid, mData.currentAttackRange) : -1;
			// An enemy in range with no current attack falls through to moving.
			if (targetId != -1 && mData.currentAttack != null)
			{
				// Faces the target before either the trigger skill or the attack starts.
				FaceTo(mMaker.GetCharacter(targetId).mData.selfCenterGrid);
				BEXScript_SkillData trigger = canSkill ? PickTriggerSkill() : null;
				if (trigger != null)
				{
					trigger.ActSkill();
					CastSkill(trigger);
					return;
				}
				currentAction = new BEXScript_CharacterActionAttack(this);
				currentAction.Initialize();
				return;
			}

			if (canMove)
			{
				Int2 grid = BEXScript_CharacterActionHelper.FindRouteAStar(mMaker, this);
				// Int2.MinValue means no route was found, so the character idles.
				if (grid != Int2.MinValue)
				{
					FaceTo(grid);
					currentAction = new BEXScript_CharacterActionMove(this);
					currentAction.Initialize(grid);
					return;
				}
			}
			Idle(IDLE_TIME);
		}

		protected void CastSkill(BEXScript_SkillData skill)
		{
			// Opening skills and trigger skills both run as a first-skill action, not the
			// super-skill action.
			currentAction = new BEXScript_CharacterActionFirstSkill(this);
			currentAction.Initialize(skill);
		}

		/// <summary>
		/// A ready trigger skill of the normal attack (taken with its chance) or of the timer.
		/// </summary>
		protected BEXScript_SkillData PickTriggerSkill()
		{
			// Timer skills are checked first, so a ready one beats any normal-attack trigger and
			// needs no roll.
			QHList<BEXScript_SkillData> list;
			if (mData.mPassiveSkillList.TryGetValue(SKILL_TRIGGER_TYPE.TIME_AUTO, out list))
			{
				for (int i = 0; i < list.Count; i++)
					if (list[i].isInitialized && list[i].CanUse())
						return list[i];
			}
			if (mData.mPassiveSkillList.TryGetValue(SKILL_TRIGGER_TYPE.NORMAL_ATTACK, out list))
			{
				for (int i = 0; i < list.Count; i++)
				{
					// A chance above 1 is read as a percentage: 30 becomes 0.3, while 0.3 and 1
					// stay as they are.
					float prob = list[i].actionProb > 1 ? list[i].actionProb * 0.01f : list[i].actionProb;
					// The roll takes the maker's timeStamp, the character id and the skill's table
					// id, and the skill fires when it comes out below the chance.
					if (list[i].isInitialized && list[i].CanUse() && BattleHelper.Roll(mMaker.timeStamp, mCharId, list[i].tableID, 0) < prob)
						return list[i];
				}
			}
			return null;
		}

		public void FaceTo(Int2 grid)
		{
			// Only the horizontal difference counts; a target in the same column keeps the current
			// facing.
			int dx = grid.field1 - mData.selfCenterGrid.field1;
			if (dx == 0)
				return;
			FACE_DIR dir = dx > 0 ? FACE_DIR.RIGHT : FACE_DIR.LEFT;
			if (dir == faceDirection)
				return;
			// A direction step is emitted only when the facing really changes.
			faceDirection = dir;
			BEXScript_ActionDirection act = new BEXScript_ActionDirection();
			act.Initialize(mCharId, (int)dir);
			mMaker.AddAction(act);
		}

		public void Idle(float time)
		{
			currentAction = new BEXScript_CharacterActionIdle(this);
			currentAction.Initialize(time);
		}

		public bool CanSuperSkill()
		{
			if (IsDead() || !isHero)
				return false;
			BEXScript_SkillData skill = mData.mSuperSkill;
			if (skill == null || !skill.isInitialized || !skill.CanUse())
				return false;
			// A character already in the maker's acting list cannot start another super skill.
			if (mMaker.currentSuperSkillCharacters.Contains(mCharId))
				return false;
			if (currentAction != null && currentAction.mType == CHARACTER_ACTION.SKILL)
				return false;
			BEXScript_BuffController buff = mData.mBuffController;
			if (buff != null && !buff.CanSuperSkill())
				return false;
			// The cost is pointCost times perPoint: pointCost 2 with perPoint 50 needs at least
			// 100 CP.
			return teamCP.CanUse(skill.pointCost);
		}

		public void Skill()
		{
			if (!CanSuperSkill())
				return;
			// Pays first, then registers as acting, then starts the skill action, which makes
			// CanSuperSkill false for this character.
			teamCP.Use(mData.mSuperSkill.pointCost);
			mMaker.SetCharacterActSkill(mCharId);
			currentAction = new BEXScript_CharacterActionSkill(this);
			currentAction.Initialize(mData.mSuperSkill);
		}

		/// <summary>
		/// Side B and every auto battle cast their super skill as soon as they can; side A of a
		/// manual battle only while auto skill is on.
		/// </summary>
		public void AutoSkillAct()
		{
			// Side A of a manual battle waits for ActSkill from the player unless auto skill is
			// on.
			if (mMaker.style == BATTLE_STYLE.MANUAL && mData.originSide == BATTLE_SIDE.A && !mMaker.isAutoSkill)
				return;
			if (CanSuperSkill())
				Skill();
		}

		/// <summary>
		/// A buff that stops skills cuts a running super skill; one that stops attacks or moves
		/// ends the current attack or move.
		/// </summary>
		public void AddBuff(int buffId, int level)
		{
			if (IsDead())
				return;
			// Nothing to stop when the buff was refused or no action is running.
			if (mMaker.mBuffManager.AddBuff(this, buffId, level) == null || currentAction == null)
				return;
			BEXScript_BuffController buff = mData.mBuffController;
			CHARACTER_ACTION type = currentAction.mType;
			bool stop = (!buff.CanSkill() && (type == CHARACTER_ACTION.SKILL || type == CHARACTER_ACTION.FIRST_SKILL))
				|| (!buff.CanAttack() && type == CHARACTER_ACTION.ATTACK)
				|| (!buff.CanMove() && type == CHARACTER_ACTION.MOVE);
			if (!stop)
				return;
			// Only a super skill emits a stop step and leaves the acting list; an opening skill,
			// attack or move is simply replaced by the idle.
			if (type == CHARACTER_ACTION.SKILL)
			{
				BEXScript_ActionSkillStop act = new BEXScript_ActionSkillStop();
				act.Initialize(mCharId);
				mMaker.AddAction(act);
				mMaker.RemoveCharacterActSkill(mCharId);
			}
			skillAction = null;
			Idle(IDLE_TIME);
		}

		/// <summary>
		/// Takes damage (a negative value heals). A buff's shield takes it first; at 0 HP the
		/// character dies, a super skill kill counting as such.
		/// </summary>
		public void GetDamage(float damage, bool isCritical, bool isMiss, Int2 hitDir, BEXScript_Character attacker, bool playAnim, bool isHeroAttack)
		{
			if (IsDead())
				return;
			// With no attacker the step gets attacker id -1; playAnim goes into the damage step's
			// isSkill flag.
			TakeDamage(damage, isCritical, isMiss, attacker != null ? attacker.mCharId : -1, playAnim, -1);
			if (mData.hp <= 0)
			{
				// A kill counts as a super skill kill when the attacker's current action at that
				// moment is its super skill.
				bool super = attacker != null && attacker.currentAction != null && attacker.currentAction.mType == CHARACTER_ACTION.SKILL;
				Die(super ? DIE_TYPE.SUPERSKILL : DIE_TYPE.NORMAL, attacker != null ? attacker.mCharId : -1, hitDir);
			}
		}

		public void GetBuffDamage(float damage, int buffId)
		{
			if (IsDead())
				return;
			// Buff damage records no attacker and no flags, only the buff id.
			TakeDamage(damage, false, false, -1, false, buffId);
			if (mData.hp <= 0)
				Die(DIE_TYPE.BUFF, buffId, Int2.Zero);
		}

		protected void TakeDamage(float damage, bool isCritical, bool isMiss, int attackerId, bool isSkill, int buffId)
		{
			float real = damage;
			BEXScript_BuffController buff = mData.mBuffController;
			// A shield absorbs only positive damage: shield 30 against 50 damage leaves shield 0
			// and takes 20 HP, while the damage step still records 50.
			if (real > 0 && buff != null && buff.shield > 0)
			{
				float absorbed = System.Math.Min(buff.shield, real);
				buff.shield -= absorbed;
				real -= absorbed;
			}
			// A negative value raises HP here with no upper limit applied.
			mData.hp -= real;
			BEXScript_ActionDamage act = new BEXScript_ActionDamage();
			act.Initialize(mCharId, attackerId, damage, isCritical, isMiss, isSkill, buffId);
			mMaker.AddAction(act);
		}

		public void Die(DIE_TYPE type, int dieId, Int2 attackDirection)
		{
			// A second death is ignored, so one character never emits two dead actions.
			if (currentAction != null && currentAction.mType == CHARACTER_ACTION.DEAD)
				return;
			if (currentAction != null && currentAction.mType == CHARACTER_ACTION.SKILL)
				mMaker.RemoveCharacterActSkill(mCharId);
			// A dying soldier is removed from the first hero whose soldier list holds it.
			BEXScript_SoldierData soldier = mData as BEXScript_SoldierData;
			if (soldier != null)
			{
				for (int i = 0; i < mMaker.mHeroList.keyList.Count; i++)
				{
					BEXScript_HeroData hero = mMaker.mHeroList[mMaker.mHeroList.keyList[i]].mData as BEXScript_HeroData;
					if (hero != null && hero.mSoldierList.Remove(soldier))
						break;
				}
			}
			// Drops any running skill before the dead action starts.
			skillAction = null;
			currentAction = new BEXScript_CharacterActionDead(this);
			currentAction.Initialize((int)type, dieId, attackDirection);
		}

		/// <summary>
		/// A skill's move to grid over time; the table takes the new cell at once.
		/// </summary>
		public void SkillMove(int effectId, Int2 grid, float time)
		{
			BEXScript_ActionSkillMove act = new BEXScript_ActionSkillMove();
			// from is read before SetGrid, so the step holds the old cell.
			act.Initialize(mCharId, effectId, mData.selfCenterGrid, grid, time);
			mMaker.AddAction(act);
			SetGrid(grid);
		}

		public void Warp(int effectId, Int2 grid)
		{
			BEXScript_ActionSkillWarp act = new BEXScript_ActionSkillWarp();
			// from is read before SetGrid, so the step holds the old cell.
			act.Initialize(mCharId, effectId, mData.selfCenterGrid, grid);
			mMaker.AddAction(act);
			SetGrid(grid);
		}

		protected void SetGrid(Int2 grid)
		{
			// The old cell is cleared before the new one is set, so the table keeps the character
			// in one cell only.
			mMaker.currentTable.RemoveValue(mCharId);
			mMaker.currentTable.SetValue(grid, mCharId);
			mData.SetGrid(grid);
		}
	}
}
