/*
 * Base Unity component for a battle character's animations. `Initialize`, called from `Start`,
 * fills a table that maps action types to a clip name, a loop flag, a layer and a speed. Helper
 * methods such as `Run1`, `Attack1` and `RandomAnimation` choose an action and pass it to `Play`.
 * Here `Play`, `Stop`, `ClearTracks` and the event hooks do nothing, and `IsPlaying` returns
 * false, so playback and the attack checks depend on subclass overrides.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;
using System;
using AlleFen;

public class BattleAnimationControllerBase : MonoBehaviour 
{
	public AlleFen.BattleAutoClient.BattleExCharacter				mCharacter;

	public QHDictionary<ANIMATION_ACTION_TYPE,BattleAnimationData>  	animationDataList = new QHDictionary<ANIMATION_ACTION_TYPE, BattleAnimationData>();
	protected QHList<BattleAnimationEvent>							mAnimEventList = new QHList<BattleAnimationEvent>();

	/// <summary>
	/// Held for subclasses; this class only stores it.
	/// </summary>
	protected float					_mTimeScale = 1;
	public virtual float 				mTimeScale 
	{
		get{ return _mTimeScale;}
		set{ _mTimeScale = value;}
	}

	protected float					_mTimeScaleRate = 1;
	public virtual void SetTimeScaleRate (float scale)
	{
		_mTimeScaleRate = scale;
	}

	public virtual void Start ()
	{
		Initialize ();
	}
	
	public virtual void Initialize ()
	{
		// The table is cleared first, so calling `Initialize` again rebuilds it instead of adding
		// to it.
		animationDataList.Clear ();
		// Arguments: action type, clip name, loop flag, layer, speed. Runs use layer 2, attacks
		// and victory/defeat 10, skills 11, hits 5 and deaths 12.
		RegAnimationType(ANIMATION_ACTION_TYPE.IDLE1,"Idle01",true,1,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.IDLE2,"Idle02",false,1,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.RUN1,"Run01",true,2,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.RUN2,"Run02",true,2,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.ATTACK1,"Attack01",false,10,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.ATTACK2,"Attack02",false,10,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL1,"Skill01",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL2,"Skill02",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL3,"Skill03",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL4,"Skill04",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL5,"Skill05",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.SKILL6,"Skill06",false,11,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.HIT1,"Hit01",false,5,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.HIT2,"Hit02",false,5,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.DIE1,"Death01",false,12,1.0f);
		// DIE2 uses the "Fly02" clip, not a "Death" clip.
		RegAnimationType(ANIMATION_ACTION_TYPE.DIE2,"Fly02",false,12,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.VICTORY,"Victory01",true,10,1.0f);
		RegAnimationType(ANIMATION_ACTION_TYPE.FAILED,"Defeat01",true,10,1.0f);
	}

	public virtual BattleAnimationData GetAnimationData(string name)
	{
		// Linear search that ignores case; returns null when no registered clip has the name.
		for(int i = 0;i < animationDataList.keyCount;i ++) {
			ANIMATION_ACTION_TYPE key = animationDataList.keyList[i];
			BattleAnimationData data = animationDataList[key];
			if(data.animationName.ToLower() == name.ToLower()) {
				return data;
			}
		}
		return null;
	}

	#region Generate Spine Data

	protected virtual void RegAnimationType (ANIMATION_ACTION_TYPE animationtype,string animationName,bool isLoop,int layer,float speed)
	{
		BattleAnimationData data = new BattleAnimationData();
		data.animationName = animationName;
		data.type = animationtype;
		data.isLoop = isLoop;
		data.speed = speed;
		data.layer = layer;
		animationDataList.Add (animationtype,data);
	}

	public virtual void ChangeAnimationSpeed (ANIMATION_ACTION_TYPE animationtype,float speedRate)
	{
		BattleAnimationData data;
		// Unregistered types are ignored; the rate multiplies the data's base speed rather than
		// replacing it.
		if(!animationDataList.ContainsKey(animationtype)) return;
		data = animationDataList [animationtype];
		data.speedRate = speedRate;
	}
	#endregion


	public virtual void AddTimeEvent (BattleAnimationEvent e)
	{

	}

	public virtual void Play (ANIMATION_ACTION_TYPE animationtype)
	{
	}
	
	public virtual void Play (string animationName,bool isLoop)
	{
	}

	public virtual void Play (string animationName,bool isLoop,float lifeTime)
	{
	}
	
	public virtual void PlayQueue (ANIMATION_ACTION_TYPE animationtype)
	{
	}
	
	public virtual bool IsPlaying (ANIMATION_ACTION_TYPE animationtype)
	{
	    return false;
	}
	
	/// <summary>
	/// Same as `IsAttacking`, but without the RUN2 check.
	/// </summary>
	public bool IsAttackingOld ()
    {
        if (this.IsPlaying(ANIMATION_ACTION_TYPE.ATTACK1)) return true;
        if (this.IsPlaying(ANIMATION_ACTION_TYPE.ATTACK2)) return true;

        if (this.IsSkillAttacking()) return true;
        return false;
    }

	public bool IsAttacking ()
	{
        if (this.IsPlaying(ANIMATION_ACTION_TYPE.ATTACK1)) return true;
        if (this.IsPlaying(ANIMATION_ACTION_TYPE.ATTACK2)) return true;
       	// RUN2 counts as attacking here.
       	if (this.IsPlaying(ANIMATION_ACTION_TYPE.RUN2)) return true;
        if (this.IsSkillAttacking()) return true;
        return false;
    }

    public bool IsSkillAttacking()
	{
		// Only SKILL1 to SKILL5 are checked; SKILL6 is not.
		if(this.IsPlaying(ANIMATION_ACTION_TYPE.SKILL1)) return true;
		if(this.IsPlaying(ANIMATION_ACTION_TYPE.SKILL2)) return true;
		if(this.IsPlaying(ANIMATION_ACTION_TYPE.SKILL3)) return true;
		if(this.IsPlaying(ANIMATION_ACTION_TYPE.SKILL4)) return true;
		if(this.IsPlaying(ANIMATION_ACTION_TYPE.SKILL5)) return true;
		return false;
	}

	public virtual bool IsPlaying()
	{
	    return false;
	}

	public virtual bool IsPlaying(string animationName)
	{
	    return false;
	}

	public virtual bool HasAnimation (ANIMATION_ACTION_TYPE animationtype)
	{
		return animationDataList.ContainsKey(animationtype);
	}
	
	public virtual void Stop()
	{
	}

	public virtual void ClearTracks()
	{
	}

	public virtual void Run1()
	{
		// Running is not started while a skill clip is playing.
		if(IsSkillAttacking()) return;
		Play (ANIMATION_ACTION_TYPE.RUN1);
	}
	
	public virtual void Run2()
	{
		Play (ANIMATION_ACTION_TYPE.RUN2);
	}

	public virtual void Idle1()
	{
		Play (ANIMATION_ACTION_TYPE.IDLE1);
	}
	public virtual void Idle2()
	{
		Play (ANIMATION_ACTION_TYPE.IDLE2);
	}
	
	public virtual void Attack1 ()
	{
		// Attack1 stops playback first; Attack2 clears the tracks instead.
		Stop ();
		Play (ANIMATION_ACTION_TYPE.ATTACK1);
	}
	public virtual void Attack2 ()
	{
		ClearTracks ();
		Play (ANIMATION_ACTION_TYPE.ATTACK2);
	}

	public virtual void Die1()
	{
		Play (ANIMATION_ACTION_TYPE.DIE1);
	}

	public virtual void Die2()
	{
		Play (ANIMATION_ACTION_TYPE.DIE2);
	}

	public virtual void Die1(Spine.AnimationState.StartEndDelegate endevent)
	{
	}

	public virtual void Die2(Spine.AnimationState.StartEndDelegate endevent)
	{
	}
	
	public virtual void Hit1()
	{
		Play (ANIMATION_ACTION_TYPE.HIT1);
	}
	public virtual void Victory()
	{
		Play (ANIMATION_ACTION_TYPE.VICTORY);
	}
	public virtual void Failed()
	{
		Play (ANIMATION_ACTION_TYPE.FAILED);
	}
	
	public void RandomAnimation()
	{
		Stop ();
		// Candidates are the available ones among ATTACK1 and SKILL1–SKILL4, in that order.
		List<ANIMATION_ACTION_TYPE> types = new List<ANIMATION_ACTION_TYPE>();
		if (HasAnimation (ANIMATION_ACTION_TYPE.ATTACK1))
			types.Add(ANIMATION_ACTION_TYPE.ATTACK1);
		if (HasAnimation (ANIMATION_ACTION_TYPE.SKILL1))
			types.Add(ANIMATION_ACTION_TYPE.SKILL1);
		if (HasAnimation (ANIMATION_ACTION_TYPE.SKILL2))
			types.Add(ANIMATION_ACTION_TYPE.SKILL2);
		if (HasAnimation (ANIMATION_ACTION_TYPE.SKILL3))
			types.Add(ANIMATION_ACTION_TYPE.SKILL3);
		if (HasAnimation (ANIMATION_ACTION_TYPE.SKILL4))
			types.Add(ANIMATION_ACTION_TYPE.SKILL4);

		// `Random.Range(0,100)` gives 0–99, and the remainder picks a candidate: with three
		// available, 47 % 3 = 2 picks the third one added. IDLE1 is then queued to follow.
		int index = UnityEngine.Random.Range (0, 100) %  types.Count;
		Play (types [index]);
		PlayQueue (ANIMATION_ACTION_TYPE.IDLE1);
	}

	public void RandomAnimationLoop ()
	{
		List<ANIMATION_ACTION_TYPE> types = new List<ANIMATION_ACTION_TYPE>();
		
		if (HasAnimation (ANIMATION_ACTION_TYPE.FAILED))
			types.Add(ANIMATION_ACTION_TYPE.FAILED);
		if (HasAnimation (ANIMATION_ACTION_TYPE.VICTORY))
			types.Add(ANIMATION_ACTION_TYPE.VICTORY);
		if (HasAnimation (ANIMATION_ACTION_TYPE.SKILL2))
			types.Add(ANIMATION_ACTION_TYPE.SKILL2);
        if (HasAnimation(ANIMATION_ACTION_TYPE.RUN2))
			types.Add(ANIMATION_ACTION_TYPE.RUN2);
		
		// The integer `Random.Range` excludes its upper bound, so the index is always within the
		// list.
		int index = UnityEngine.Random.Range (0, types.Count);
		Play (types [index]);
		PlayQueue (ANIMATION_ACTION_TYPE.IDLE1);
	}
}
