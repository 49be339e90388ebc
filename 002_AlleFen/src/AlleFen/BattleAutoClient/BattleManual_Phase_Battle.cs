/*
 * Runs the battle phase of a manual fight on top of the automatic battle phase. After the base
 * update, and only once initialized and unpaused, it watches the maker's current skill caster and
 * rescales every character's time when the caster changes. UpdateAI counts down the scene's
 * remaining time and calls NextAction. NextAction advances the manual AI, passes each action in
 * the maker's current list to DoAction, and once everything has finished restores normal speed and
 * moves the scene to the finish phase.
 */
using UnityEngine;
using AlleFen.BattleScriptMaker;

#region GALVEBEX.BattleAutoClient

namespace AlleFen.BattleAutoClient
{
    //手动战斗
    public class BattleManual_Phase_Battle : BattleAuto_Phase_Battle
    {
        public class ActionDelay
        {
            public AlleFen.BattleScriptMaker.BEXScript_ActionBase action;
            public float delay = 0;
        }
        protected bool isSpeedDown = false;
        protected float timeCount = 0;

        /// <summary>
        /// Last skill caster seen, where -1 means none; comparing against it means the rescale loop
        /// runs only when the caster changes.
        /// </summary>
        protected int currentSkillCharId = -1;

        protected SceneAI_BattleManual mManualAI
        {
            get { return mSceneAI as SceneAI_BattleManual; }
        }

        public BattleManual_Phase_Battle(SceneAI_BattleManual sceneAI)
            : base(sceneAI)
        {
        }

        public override void Initialize()
        {
            // Camera touch is enabled before isInitialized is set, which is what lets OnUpdate
            // past its guard.
            BattleCamera.current.CanTouch = true;
            isInitialized = true;
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (!isInitialized) return;
            if (mSceneAI.isPause) return;
            
            if (mManualAI.mMaker != null)
            {
                if (mManualAI.mMaker.currentSkillCharId != currentSkillCharId)
                {
                    currentSkillCharId = mManualAI.mMaker.currentSkillCharId;
                    float value = LocalBattleConfig.GetFloatValue("Battle.Skill.SlowRate");
                    for (int i = 0; i < mManualAI.mCharacterList.keyList.Count; i++)
                    {
                        int charId = mManualAI.mCharacterList.keyList[i];
                        BattleExCharacter character = mManualAI.mCharacterList[charId];
                        // The caster keeps speed 1 and other living characters get the slow rate;
                        // with no caster, or for dead characters, speed is 1. Example: caster 3
                        // and rate 0.2 give character 3 a speed of 1 and the others 0.2.
                        if (!character.IsDead() && currentSkillCharId != -1)
                        {
                            if (charId == currentSkillCharId)
                            {
                                character.mTimeScale = 1f;
                            }
                            else
                            {
                                character.mTimeScale = value;
                            }
                        }
                        else
                        {
                            character.mTimeScale = 1f;
                        }
                    }
                }
            }
        }

        //更新AI
        public override void UpdateAI(float deltaTime)
        {
            // The remaining time drops by the deltaTime passed in.
            mSceneAI.timeLeft -= deltaTime;

            NextAction(deltaTime);
        }

        public void NextAction(float deltaTIme)
        {
            mManualAI.NextActions(deltaTIme);
            if (mManualAI.mMaker.currentList != null)
            {
                for (int i = 0; i < mManualAI.mMaker.currentList.Count; i++)
                {
                    DoAction(mManualAI.mMaker.currentList[i]);
                }
            }
            // Time scales are reset before PhaseFinish so no character stays slowed after the
            // battle ends.
            if (mManualAI.isAllFinish)
            {
                for (int i = 0; i < mManualAI.mCharacterList.keyList.Count; i++)
                {
                    int charId = mManualAI.mCharacterList.keyList[i];
                    BattleExCharacter character = mManualAI.mCharacterList[charId];
                    character.mTimeScale = 1f;
                }
                mSceneAI.PhaseFinish();
            }
        }
    }
}

#endregion GALVEBEX.BattleAutoClient
