/*
 * Keeps one BEXScript_BuffController per character id in a live battle. A controller is created
 * the first time AddBuff or GetController names that id and the scene can supply the character.
 * OnUpdate ticks every controller with the same frame delta. Controllers are removed only by
 * Clear, which drops them without calling their OnDestroy.
 */
using UnityEngine;
using AlleFen;
using AlleFen.BattleAutoClient;

namespace AlleFen.BattleAutoClient
{
    public class BattleExBuffManager
    {
        public SceneAI_BattleAuto mSceneAI = null;

        public QHDictionary<int, BEXScript_BuffController> mControllerList = new QHDictionary<int, BEXScript_BuffController>();

        public BattleExBuffManager(SceneAI_BattleAuto sceneAI)
        {
            Clear();
            mSceneAI = sceneAI;
        }

        public void Clear()
        {
            mControllerList.Clear();
        }

        /// <summary>
        /// Logs and returns null when the id is new and the scene has no such character. Otherwise
        /// it passes the call on to the controller, which may itself return null.
        /// </summary>
        public BattleExBuff AddBuff(int charId, int id, int level)
        {
            if (!mControllerList.ContainsKey(charId))
            {
                var wChar = mSceneAI.GetCharacter(charId);
                if (wChar == null)
                {
                    LogManager.Instance.LogError("AddBuff Error, Character is not exit ID = ({0})", charId);
                    return null;
                }
                mControllerList.Add(charId, new BEXScript_BuffController(mSceneAI, wChar));
            }
            return mControllerList[charId].AddBuff(id, level);
        }

        public void OnUpdate(float deltaTime)
        {
            var wClearList = new QHList<BEXScript_BuffController>();
            for (var i = 0; i < mControllerList.keyList.Count; ++i)
            {
                var key = mControllerList.keyList[i];
                var wScriptController = mControllerList[key];
                wScriptController.OnUpdate(deltaTime);
            }
        }

        /// <summary>
        /// Uses the same lazy creation as AddBuff, so calling it may create an empty controller.
        /// </summary>
        public BEXScript_BuffController GetController(int charId)
        {
            if (!mControllerList.ContainsKey(charId))
            {
                var wChar = mSceneAI.GetCharacter(charId);
                if (wChar == null)
                {
                    LogManager.Instance.LogError("AddBuff Error, Character is not exit ID = ({0})", charId);
                    return null;
                }
                mControllerList.Add(charId, new BEXScript_BuffController(mSceneAI, wChar));
            }
            return mControllerList[charId];
        }
    }
}
