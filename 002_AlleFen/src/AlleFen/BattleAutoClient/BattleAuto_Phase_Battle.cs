/*
 * Plays a battle script back in fixed steps. UpdateAI turns scaled frame time into whole script
 * frames, and for each frame it looks up that frame's steps in the scene's scriptActionList.
 * DoAction applies scene-wide steps itself: CP values, camera shakes, sounds, deaths and damage.
 * It hands steps that belong to a single character to DoCharacterAction, which finds the character
 * by id and calls it. When the frame counter reaches the script's actionTimeCount, or when there
 * is no script data, the scene is told the phase is finished.
 */
using UnityEngine;
using AlleFen.BattleScriptMaker;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// Plays the battle script: every timeScale seconds one frame passes and that frame's steps
	/// are done on the characters. After the last frame the battle finishes.
	/// </summary>
	public class BattleAuto_Phase_Battle : BattleAuto_Phase_Base
	{
		/// <summary>
		/// Index of the last script frame that was played. It starts at 0, so the first frame
		/// looked up is 1.
		/// </summary>
		protected int currentFrame = 0;
		/// <summary>
		/// Time gathered toward the next frame; what is left over after a step carries into the
		/// next update.
		/// </summary>
		protected float frameTime = 0;

		public BattleAuto_Phase_Battle(SceneAI_BattleAuto sceneAI) : base(sceneAI)
		{
		}

		/// <summary>
		/// Resets playback to the start of the script, so starting the phase again replays it from
		/// frame 1.
		/// </summary>
		public override void Initialize()
		{
			currentFrame = 0;
			frameTime = 0;
			base.Initialize();
		}

		public override void OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);
			// timeCount has already advanced in the base call, but no frames are played until
			// Initialize has run.
			if (!isInitialized)
				return;
			UpdateAI(deltaTime);
		}

		public virtual void UpdateAI(float deltaTime)
		{
			Cm_BEX_Data data = mSceneAI.bexData;
			if (data == null)
			{
				mSceneAI.PhaseFinish();
				return;
			}
			// The scene's remaining time goes down by the real elapsed time, not in frame steps.
			mSceneAI.timeLeft -= deltaTime;
			// A timeScale of zero or less would make the loop below never end, so 0.1 is used
			// instead.
			float step = data.timeScale > 0 ? data.timeScale : 0.1f;
			frameTime += deltaTime;
			// Several frames can pass in one update. For example, with step 0.1 and deltaTime
			// 0.25, frames 1 and 2 are played and 0.05 is carried over.
			while (frameTime >= step && currentFrame < data.actionTimeCount)
			{
				frameTime -= step;
				currentFrame++;
				// Frames with no steps still count toward actionTimeCount; they are only skipped
				// for lookup.
				if (!mSceneAI.scriptActionList.ContainsKey(currentFrame))
					continue;
				QHList<BEXScript_ActionBase> actions = mSceneAI.scriptActionList[currentFrame];
				for (int i = 0; i < actions.Count; i++)
					DoAction(actions[i]);
			}
			// If actionTimeCount is 0 or less, this is true on the first update, so the battle
			// finishes at once.
			if (currentFrame >= data.actionTimeCount)
				mSceneAI.PhaseFinish();
		}

		public virtual void DoAction(BEXScript_ActionBase action)
		{
			if (action is BEXScript_ActionCP)
			{
				BEXScript_ActionCP cp = action as BEXScript_ActionCP;
				mSceneAI.mSuperSkillDataA.value = cp.cpA;
				mSceneAI.mSuperSkillDataB.value = cp.cpB;
			}
			else if (action is BEXScript_ActionShake)
			{
				BEXScript_ActionShake shake = action as BEXScript_ActionShake;
				CameraEffectManager.Instance.Shake(shake.time, new Vector3(shake.x, shake.y, 0));
			}
			else if (action is BEXScript_ActionSound)
			{
				BEXScript_ActionSound sound = action as BEXScript_ActionSound;
				QH_Data_SkillEffect table = TableManager.Instance.TableSkillEffect.GetElement(sound.id);
				if (table != null)
				{
					// A sound type of 1 picks the first sound list; any other type picks
					// SoundResource2. An out-of-range index or an empty entry plays nothing.
					var list = sound.type == 1 ? table.SoundResource : table.SoundResource2;
					if (sound.index >= 0 && sound.index < list.Count && !string.IsNullOrEmpty(list[sound.index]))
						SoundManager.instance.PlaySE(list[sound.index].ToLower());
				}
			}
			else if (action is BEXScript_ActionDie)
			{
				BEXScript_ActionDie die = action as BEXScript_ActionDie;
				mSceneAI.Die(die.charId, (DIE_TYPE)die.dieType, die.dieId, Int2.Parse(die.attackDirection));
			}
			else if (action is BEXScript_ActionDamage)
			{
				BEXScript_ActionDamage damage = action as BEXScript_ActionDamage;
				BattleExCharacter character = mSceneAI.GetCharacter(damage.charId);
				if (character == null)
					return;
				// A non-negative buffId marks damage from a buff. That damage uses the buff
				// overload and has no attacker.
				if (damage.buffId >= 0)
					character.GetDamage(damage.damage, damage.buffId);
				else
				{
					BattleExCharacter attacker = mSceneAI.GetCharacter(damage.attackerId);
					// A miss is applied as 0 damage. When the attacker id matches no character,
					// the target itself is passed as the source.
					character.GetDamage(damage.isMiss ? 0 : damage.damage, damage.isCritical, attacker != null ? attacker : character, damage.isSkill);
				}
			}
			else
			{
				// Step types that match no branch here or in DoCharacterAction are ignored.
				DoCharacterAction(action);
			}
		}

		protected void DoCharacterAction(BEXScript_ActionBase action)
		{
			if (action is BEXScript_ActionMove)
			{
				BEXScript_ActionMove a = action as BEXScript_ActionMove;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c == null) return;
				// The character's grid cell is set to the destination before the move animation
				// starts, so later lookups already see it there.
				c.mCharData.selfCenterGrid = a.to;
				c.MoveTo(a.from, a.to, a.time);
			}
			else if (action is BEXScript_ActionIdle)
			{
				BEXScript_ActionIdle a = action as BEXScript_ActionIdle;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.Idle(a.grid, a.time);
			}
			else if (action is BEXScript_ActionNormalSkill)
			{
				BEXScript_ActionNormalSkill a = action as BEXScript_ActionNormalSkill;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.ActSkill(a.skillId, a.skillLevel, a.time, a.spd);
			}
			else if (action is BEXScript_ActionSuperSkill)
			{
				BEXScript_ActionSuperSkill a = action as BEXScript_ActionSuperSkill;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.ActSuperSkill(a.skillId, a.skillLevel, a.time, a.spd);
			}
			else if (action is BEXScript_ActionSkillStop)
			{
				BattleExCharacter c = mSceneAI.GetCharacter((action as BEXScript_ActionSkillStop).charId);
				if (c != null) c.Idle();
			}
			else if (action is BEXScript_ActionBuff)
			{
				BEXScript_ActionBuff a = action as BEXScript_ActionBuff;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.AddBuff(a.buffId, a.level);
			}
			else if (action is BEXScript_ActionDirection)
			{
				BEXScript_ActionDirection a = action as BEXScript_ActionDirection;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				// Only a dir equal to FACE_DIR.RIGHT faces right. Every other value faces left.
				if (c != null) c.ChangeFaceTo(new Vector2(a.dir == (int)FACE_DIR.RIGHT ? 1 : -1, 0));
			}
			else if (action is BEXScript_ActionSkillMove)
			{
				BEXScript_ActionSkillMove a = action as BEXScript_ActionSkillMove;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.AddSkillMove(a.from, a.to, a.time);
			}
			else if (action is BEXScript_ActionSkillWarp)
			{
				BEXScript_ActionSkillWarp a = action as BEXScript_ActionSkillWarp;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				// A warp is a skill move with zero duration.
				if (c != null) c.AddSkillMove(a.from, a.to, 0);
			}
			else if (action is BEXScript_ActionFlyItem)
			{
				BEXScript_ActionFlyItem a = action as BEXScript_ActionFlyItem;
				if (mSceneAI.mFlyItemManager != null) mSceneAI.mFlyItemManager.Add(a.effectId, a.from, a.to);
			}
			else if (action is BEXScript_ActionEffectTarget)
			{
				BEXScript_ActionEffectTarget a = action as BEXScript_ActionEffectTarget;
				BattleExCharacter c = mSceneAI.GetCharacter(a.charId);
				if (c != null) c.AddTargetRangeEffect(a.effectId, new Int2(a.x, a.y));
			}
		}
	}
}
