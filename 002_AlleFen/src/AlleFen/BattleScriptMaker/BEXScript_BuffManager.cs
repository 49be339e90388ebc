/*
 * Keeps one buff controller per character id, made on first request, and reports each buff a
 * controller accepts to the maker as a buff step; OnUpdate ticks each live character's buffs with
 * that character's own time speed.
 */
using System.Collections.Generic;
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// The buffs of the script maker's characters, one BEXScript_BuffController each. Every frame
	/// it applies the HP and CP a buff gives per second, runs the buffs down and adds a finished
	/// buff's next buff.
	/// </summary>
	public class BEXScript_BuffManager
	{
		public BEX_ScriptMaker mMaker;
		/// <summary>
		/// Keyed by character id; entries are added only by GetController and stay until Clear.
		/// </summary>
		public QHDictionary<int, BEXScript_BuffController> mControllerList = new QHDictionary<int, BEXScript_BuffController>();

		public BEXScript_BuffManager(BEX_ScriptMaker maker)
		{
			mMaker = maker;
		}

		public void Clear()
		{
			mControllerList.Clear();
		}

		/// <summary>
		/// Makes the controller on first request; when the maker has no character with that id it
		/// returns null and stores nothing.
		/// </summary>
		public BEXScript_BuffController GetController(int charId)
		{
			if (!mControllerList.ContainsKey(charId))
			{
				BEXScript_Character character = mMaker.GetCharacter(charId);
				if (character == null)
					return null;
				mControllerList.Add(charId, new BEXScript_BuffController(mMaker, character));
			}
			return mControllerList[charId];
		}

		/// <summary>
		/// Returns null and emits no step for a null or dead character or when the controller
		/// refuses the buff.
		/// </summary>
		public BattleExBuff AddBuff(BEXScript_Character character, int buffId, int level)
		{
			if (character == null || character.IsDead())
				return null;
			BEXScript_BuffController controller = GetController(character.mCharId);
			BattleExBuff buff = controller.AddBuff(buffId, level);
			if (buff == null)
				return null;
			BEXScript_ActionBuff act = new BEXScript_ActionBuff();
			act.Initialize(character.mCharId, buffId, level);
			mMaker.AddAction(act);
			return buff;
		}

		public void OnUpdate(float deltaTime)
		{
			for (int i = 0; i < mControllerList.keyList.Count; i++)
			{
				int charId = mControllerList.keyList[i];
				BEXScript_Character character = mMaker.GetCharacter(charId);
				BEXScript_BuffController controller = mControllerList[charId];
				// A dead or missing character has its buffs cleared, but its controller stays in
				// the list.
				if (character == null || character.IsDead())
				{
					controller.ClearBuff();
					continue;
				}
				// Buff time follows the character's speed: deltaTime 0.1 at timeSpeed 0.5 gives dt
				// 0.05, so hpPerSecond 20 passes -1 to GetBuffDamage and heals 1 HP; a negative
				// hpPerSecond hurts.
				float dt = deltaTime * character.timeSpeed;
				// A copy of the buffs, so buffs added or removed during this frame do not change
				// what the loops walk.
				QHList<BattleExBuff> buffs = new QHList<BattleExBuff>(controller.mStateList.Values);
				// Stops once a buff's drain kills the character; the remaining buffs give nothing
				// this frame.
				for (int j = 0; j < buffs.Count && !character.IsDead(); j++)
				{
					BattleExBuff buff = buffs[j];
					if (buff.IsFinished())
						continue;
					if (buff.hpPerSecond != 0)
						character.GetBuffDamage(-buff.hpPerSecond * dt, buff.tableId);
					if (buff.cpPerSecond != 0)
					{
						// CP goes to the pool of the character's original side, clamped to 0..max
						// by Add.
						BEXScript_CPData cp = character.mData.originSide == BATTLE_SIDE.A ? mMaker.teamAcp : mMaker.teamBcp;
						cp.Add(buff.cpPerSecond * dt);
					}
				}
				if (character.IsDead())
					continue;
				// The buffs run down only after their per-second effects, so a buff's last frame
				// still applies.
				controller.OnUpdate(dt);
				QHList<KeyValuePair<int, int>> nextBuffs = new QHList<KeyValuePair<int, int>>();
				// Next buffs come from the copy taken before the update and keep the finished
				// buff's level.
				for (int j = 0; j < buffs.Count; j++)
				{
					if (buffs[j].IsFinished() && buffs[j].tableData != null && buffs[j].tableData.NextBuffID > 0)
						nextBuffs.Add(new KeyValuePair<int, int>(buffs[j].tableData.NextBuffID, buffs[j].level));
				}
				// Added through AddBuff, so each one is checked again and emits its own buff step.
				for (int j = 0; j < nextBuffs.Count; j++)
					AddBuff(character, nextBuffs[j].Key, nextBuffs[j].Value);
			}
		}
	}
}
