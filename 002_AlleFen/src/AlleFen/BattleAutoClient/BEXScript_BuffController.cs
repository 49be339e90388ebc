/*
 * Tracks the buffs on one battle character, keyed by buff group, and keeps derived state in step
 * with them: action and immunity bit masks, summed attribute changes, a shield pool, a model
 * scale, and up to two attached visual effects. Within this class the buff set changes only
 * through AddBuff and DeleteBuff, and each of these recomputes the scale and effects afterwards.
 * OnUpdate ticks every buff and deletes the finished ones once the pass is over. A controller
 * built from a script-maker character never has mCharacter set, so its AddEffect calls return
 * early and it shows no effects. Effect objects come from the BattlePoolManagerEX pool and are
 * parented under the character's model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AlleFen;
namespace AlleFen.BattleAutoClient
{
    public class BEXScript_BuffController
    {
        /// <summary>
        /// Per-effect record kept in effectList: the bone name and resource path it was built from,
        /// the root object made under the model, and the BattleSkillBone that positions that root.
        /// </summary>
        public class BuffEffectData
        {
            public int id = -1;
            public string bone = string.Empty;
            public string effectPath = string.Empty;
            public GameObject boneObj = null;
            public GameObject effectObj = null;
            public BattleSkillBone skillBone = null;
        }
        public BattleExCharacter mCharacter = null;

        /// <summary>
        /// Bit masks with one bit per BATTLE_LIMITACTION value, OR-ed together from the active
        /// buffs. DeleteBuff rebuilds both masks from scratch, while AddBuff only ORs in the new
        /// buff's bits.
        /// </summary>
        public int actionLimit = 0;
        public int immuneLimit = 0;

        /// <summary>
        /// Active buffs keyed by groupId, so at most one buff per group exists at a time.
        /// </summary>
        public QHDictionary<int, BattleExBuff> mStateList = new QHDictionary<int, BattleExBuff>();//状态           
        /// <summary>
        /// Running total of attribute changes from all active buffs. AddBuff adds each paramChange
        /// entry and DeleteBuff subtracts it, so a key stays present, at or near zero, after its
        /// buffs are gone.
        /// </summary>
        public QHDictionaryEx<HERO_ATTR, float> attrList = new QHDictionaryEx<HERO_ATTR, float>();
        /// <summary>
        /// One plus the sum of every active buff's modelScale, with x and y floored at 0.1 and z
        /// fixed at 1.
        /// </summary>
        public Vector3 modelScale = Vector3.one;
        /// <summary>
        /// Visual effects keyed by buff tableId, not groupId.
        /// </summary>
        protected QHDictionary<int, BuffEffectData> effectList = new QHDictionary<int, BuffEffectData>();

        protected float _shield = 0;
        public SceneAI_BattleAuto mSceneAI = null;
        public AlleFen.BattleScriptMaker.BEX_ScriptMaker mMaker = null;
        public AlleFen.BattleScriptMaker.BEXScript_Character mScriptCharacter = null;

        /// <summary>
        /// Live-battle form: mCharacter is set, so buff effects can be attached to the model.
        /// </summary>
        public BEXScript_BuffController(SceneAI_BattleAuto sceneAI, BattleExCharacter character)
        {
            mCharacter = character;
            mSceneAI = sceneAI;
            Initialize();
        }

        /// <summary>
        /// Script-maker form: mCharacter stays null, so AddBuff builds buffs from the script
        /// character's data and AddEffect never attaches anything.
        /// </summary>
        public BEXScript_BuffController(AlleFen.BattleScriptMaker.BEX_ScriptMaker maker, AlleFen.BattleScriptMaker.BEXScript_Character character)
        {
            mMaker = maker;
            mScriptCharacter = character;
            Initialize();
        }

        /// <summary>
        /// A limit applies only when some buff imposes it and no buff grants immunity to it. For
        /// limitType 3 the flag is 8: actionLimit 0b1000 with immuneLimit 0 gives true, while
        /// immuneLimit 0b1000 cancels it.
        /// </summary>
        public bool HasLimit(BATTLE_LIMITACTION limitType)
        {
            int flag = 1<<(int)limitType;
            if ((actionLimit & flag) == flag && (immuneLimit & flag) != flag)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Movement is blocked by any one of stop-move, freeze or chaos.
        /// </summary>
        public bool CanMove()
        {
            bool canMove = true;
            canMove &= !HasLimit(BATTLE_LIMITACTION.STOP_MOVE);
            canMove &= !HasLimit(BATTLE_LIMITACTION.FROZE);
            canMove &= !HasLimit(BATTLE_LIMITACTION.CHAOS);
            return canMove;
        }

        /// <summary>
        /// Checks the same four limits as CanSkill: stop-skill, charm, chaos and freeze.
        /// </summary>
        public bool CanSuperSkill()
        {
            bool canSuperSkill = true;
            canSuperSkill &= !HasLimit(BATTLE_LIMITACTION.STOP_SKILL);
            canSuperSkill &= !HasLimit(BATTLE_LIMITACTION.CHARM);
            canSuperSkill &= !HasLimit(BATTLE_LIMITACTION.CHAOS);
            canSuperSkill &= !HasLimit(BATTLE_LIMITACTION.FROZE);
            return canSuperSkill;
        }
        public bool CanSkill()
        {
            bool canSkill = true;
            canSkill &= !HasLimit(BATTLE_LIMITACTION.STOP_SKILL);
            canSkill &= !HasLimit(BATTLE_LIMITACTION.CHARM);
            canSkill &= !HasLimit(BATTLE_LIMITACTION.CHAOS);
            canSkill &= !HasLimit(BATTLE_LIMITACTION.FROZE);
            return canSkill;
        }

        /// <summary>
        /// Basic attacks ignore charm and stop-skill; only stop-attack, chaos and freeze block
        /// them.
        /// </summary>
        public bool CanAttack()
        {
            bool canAttack = true;
            canAttack &= !HasLimit(BATTLE_LIMITACTION.STOP_ATTACK);
            canAttack &= !HasLimit(BATTLE_LIMITACTION.CHAOS);
            canAttack &= !HasLimit(BATTLE_LIMITACTION.FROZE);
            return canAttack;
        }
        /// <summary>
        /// Negative values are clamped to zero on set. AddBuff adds to the pool and DeleteBuff
        /// leaves it unchanged, so nothing in this class lowers it.
        /// </summary>
        public float shield
        {
            set
            {
                _shield = Math.Max(value, 0);
            }
            get
            {
                return _shield;
            }
        }
        public void Initialize()
        {
        }

        /// <summary>
        /// Returns early when the controller has no character of either kind or holds no buffs.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            if (mCharacter == null && mScriptCharacter == null)
            {
                return;
            }
            if (mStateList.keyList.Count <= 0)
            {
                return;
            }
            // Finished buffs are collected first and deleted after the loop, because DeleteBuff
            // removes keys from mStateList.keyList and would shift the indices being walked.
            var waitList = new QHList<BattleExBuff>();
            for (int i = 0; i < mStateList.keyList.Count; ++i)
            {
                int key = mStateList.keyList[i];
                var state = mStateList[key];
                if (state != null)
                {
                    state.OnUpdate(deltaTime);
                }
                if (state.IsFinished())
                {
                    waitList.Add(state);
                }
            }
            while (waitList.Count > 0)
            {
                DeleteBuff(waitList[0].groupId);
                waitList.RemoveAt(0);
            }
        }

        public void OnDestroy()
        {
            ClearBuff();
        }

        /// <summary>
        /// Copies the buffs out before deleting them, for the same reason as OnUpdate. After the
        /// last DeleteBuff the masks are zero and the scale is back to one.
        /// </summary>
        public void ClearBuff()
        {
            var wlist = new QHList<BattleExBuff>();
            for (var i = 0; i < mStateList.keyList.Count; ++i)
            {
                var key = mStateList.keyList[i];
                var wBuff = mStateList[key];
                wlist.Add(wBuff);
            }
            while (wlist.Count > 0)
            {
                DeleteBuff(wlist[0].groupId);
                wlist.RemoveAt(0);
            }
            // Any effect roots still listed are destroyed immediately rather than at frame end,
            // and then the table is emptied.
            for (int i = 0; i < effectList.Count; ++i)
            {
                var k = effectList.keyList[i];
                var e = effectList[k];
                if (e.boneObj != null)
                {
                   GameObject.DestroyImmediate(e.boneObj);
                }
            }
            effectList.Clear();
        }

        /// <summary>
        /// The buff is built first and dropped, with null returned, if it is already finished or
        /// has groupId 0. Otherwise it joins an empty group, replaces a buff with a different
        /// tableId, or restacks a buff with the same tableId.
        /// </summary>
        public BattleExBuff AddBuff(int buffId, int level)
        {
            BattleExBuff wBuff = mScriptCharacter != null ? new BattleExBuff(mScriptCharacter.mData, buffId, level) : new BattleExBuff(mSceneAI, mCharacter, buffId, level);
            if (wBuff.IsFinished() || wBuff.groupId == 0)
            {
                return null;
            }
            if (mStateList.ContainsKey(wBuff.groupId))
            {
                var oBuff = mStateList[wBuff.groupId];
                // A different buff in the same group: the old one is removed outright and the new
                // one keeps its own addCount.
                if (oBuff.tableId != buffId)
                {
                    DeleteBuff(oBuff.groupId);
                    mStateList.Add(wBuff.groupId, wBuff);
                }
                else
                {
                    // The same buff again: the stack count carries over plus one before Refresh,
                    // so an old addCount of 2 makes the new one 3. Deleting first subtracts the
                    // old buff's attributes and bits before the new ones are added below.
                    int wCount = oBuff.addCount;
                    DeleteBuff(oBuff.groupId);
                    wBuff.addCount = wCount + 1;
                    wBuff.Refresh();
                    mStateList.Add(wBuff.groupId, wBuff);
                }
            }
            else
            {
                mStateList.Add(wBuff.groupId, wBuff);
            }
            // OR-ing is enough here, because any DeleteBuff above has already rebuilt the masks
            // without the replaced buff.
            actionLimit |= wBuff.actionLimit;
            immuneLimit |= wBuff.immuneLimit;
            for (int i = 0; i < wBuff.paramChange.keyList.Count; ++i)
            {
                var key = wBuff.paramChange.keyList[i];
                float wChange = wBuff.paramChange[key];
                if (attrList.ContainsKey(key))
                    attrList[key] += wChange;
                else
                    attrList.Add(key, wChange);
            }
            // Only positive shield values are added to the shared pool.
            if (wBuff.shield > 0)
            {
                shield += wBuff.shield;
            }
            RefreshEffect();

            // Example: buffs with modelScale (-0.5, -0.5, 0) and (-0.6, 0.2, 0) give (-0.1, 0.7,
            // 1) before clamping, and (0.1, 0.7, 1) after it.
            modelScale = Vector3.one;
            for (var i = 0; i < mStateList.keyList.Count; ++i)
            {
                BattleExBuff wBuffMember = mStateList[mStateList.keyList[i]];
                modelScale += wBuffMember.modelScale;
            }
            modelScale.x = Mathf.Max(0.1f, modelScale.x);
            modelScale.y = Mathf.Max(0.1f, modelScale.y);
            modelScale.z = 1;
            return wBuff;
        }

        /// <summary>
        /// Unknown groupIds are ignored. Attributes are subtracted only for keys already present in
        /// attrList.
        /// </summary>
        public void DeleteBuff(int groupId)
        {
            if (!mStateList.ContainsKey(groupId))
            {
                return;
            }

            var wState = mStateList[groupId];
            //移除数值修改
            for (var i = 0; i < wState.paramChange.keyList.Count; ++i)
            {
                var key = wState.paramChange.keyList[i];
                if (attrList.ContainsKey(key))
                    attrList[key] -= wState.paramChange[key];
            }
            //修正limit
            mStateList.Remove(groupId);
            // The masks are rebuilt from the remaining buffs because more than one buff may set
            // the same bit. Clearing only this buff's bits could lift a limit that another buff
            // still imposes.
            actionLimit = 0;
            immuneLimit = 0;
            for (var i = 0; i < mStateList.keyList.Count; ++i)
            {
                var sltate = mStateList[mStateList.keyList[i]];
                actionLimit |= sltate.actionLimit;
                immuneLimit |= sltate.immuneLimit;
            }

            modelScale = Vector3.one;
            for (var i = 0; i < mStateList.keyList.Count; ++i)
            {
                BattleExBuff wBuffMember = mStateList[mStateList.keyList[i]];
                modelScale += wBuffMember.modelScale;
            }
            modelScale.x = Mathf.Max(0.1f, modelScale.x);
            modelScale.y = Mathf.Max(0.1f, modelScale.y);
            modelScale.z = 1;

            RefreshEffect();
        }

        /// <summary>
        /// Picks at most two buffs that carry an effect, in the order the BEXBuff_Cmp-driven
        /// priority queue yields them, and makes sure each has an effect. It then removes the
        /// effect of every tableId that was not picked. Buffs with an empty effectResource never
        /// compete.
        /// </summary>
        protected void RefreshEffect()
        {
            var stateComparer = new BEXBuff_Cmp();
            var wPriorityQueue = new PriorityQueueBase<BattleExBuff>(stateComparer);
            
            for (var i = 0; i < mStateList.keyList.Count; ++i)
            {
                var key = mStateList.keyList[i];
                var wState = mStateList[key];
                if (!string.IsNullOrEmpty(wState.effectResource))
                    wPriorityQueue.Add(wState);
            }

            var wList = new QHDictionary<int, BattleExBuff>();
            while (wPriorityQueue.Count > 0 && wList.Count < 2)
            {
                var wState = wPriorityQueue.Remove();
                wList.Add(wState.tableId, wState);

                if (!effectList.ContainsKey(wState.tableId))
                    AddEffect(wState.tableId, wState.effectSlot, wState.effectResource);
            }

            // Effects are removed only after selection, so an effect that is picked again keeps
            // its existing object instead of being recreated.
            var deleteList = new QHList<int>();
            for (var i = 0; i < effectList.Count; ++i)
            {
                var k = effectList.keyList[i];
                if (!wList.ContainsKey(k))
                    deleteList.Add(k);
            }
            while (deleteList.Count > 0)
            {
                DeleteEffect(deleteList[0]);
                deleteList.RemoveAt(0);
            }
        }

        /// <summary>
        /// Does nothing when there is no live character, no effect path, or an effect already
        /// exists for this id.
        /// </summary>
        protected void AddEffect(int id, string bone, string effectPath)
        {
            if (mCharacter == null || mCharacter.IsDead())
                return;

            if (string.IsNullOrEmpty(effectPath))
                return;
            
            if (effectList.ContainsKey(id))
                return;

            var effectData = new BuffEffectData();
            effectData.bone = bone;
            effectData.effectPath = effectPath;
            // A new root object is created under the model and takes the model's layer, so the
            // effect renders with the character.
            effectData.boneObj = new GameObject("BuffRoot " + bone);
            effectData.boneObj.layer = mCharacter.mModelController.model.layer;

            Common.AddChildToGameObject(mCharacter.mModelController.gameObject, effectData.boneObj);
            effectData.skillBone = effectData.boneObj.AddComponent<BattleSkillBone>();
            Vector3 vScale = mCharacter.mModelController.bodyObject.transform.localScale;

            // When mAnimationEx2D is present the body scale is cut to a fifth, so (5, 5, 1)
            // becomes (1, 1, 0.2).
            if (mCharacter.mModelController.mAnimationEx2D != null)
            {
                vScale*=0.2f;
            }
            // An empty bone name makes the root follow the model in world position with no bone. A
            // named bone is looked up only on Spine controllers; on other controllers the skill
            // bone is left uninitialized.
            if (bone == string.Empty)
            {
                effectData.skillBone.Initialize(null, mCharacter.mModelController, Vector3.zero, Vector3.zero,vScale);
                effectData.skillBone.isWorldPosition = true;
                
            }
            else if (mCharacter.mAnimationController is BattleAnimationControllerSpine)
            {
                BattleAnimationControllerSpine wModel = mCharacter.mAnimationController as BattleAnimationControllerSpine;

                Spine.Bone wBone = wModel.mAnimation.skeleton.FindBone(bone);
                effectData.skillBone.Initialize(wBone, mCharacter.mModelController, Vector3.zero, Vector3.zero, vScale);
            }
            effectList.Add(id, effectData);
            // The entry is recorded before the pooled instance is attached, so a failed pool
            // lookup still leaves the empty root registered under this id.
            MakeBoneItem_Impl(mCharacter, effectPath, effectData.boneObj.transform, Vector3.zero, Vector3.zero, Vector3.one);
        }

        /// <summary>
        /// Uses Destroy, which takes effect at frame end, unlike the DestroyImmediate in ClearBuff.
        /// </summary>
        protected void DeleteEffect(int id)
        {
            if (effectList.ContainsKey(id))
            {
                if (effectList[id] != null && effectList[id].boneObj != null)
                    GameObject.Destroy(effectList[id].boneObj);
                effectList.Remove(id);
            }
        }

        /// <summary>
        /// Fetches a pooled instance for effectResource, parents it under parent and copies
        /// parent's layer to it. Returns false when parent is null or the pool yields nothing.
        /// </summary>
        protected bool MakeBoneItem_Impl(BattleExCharacter character, string effectResource, Transform parent, Vector3 offset, Vector3 angle, Vector3 scale)
        {
            if (parent == null)
            {
                return false;
            }

            GameObject effectItem = BattlePoolManagerEX.current.GetModel(effectResource);

            if (effectItem == null)
            {
                LogManager.Instance.LogError("BuffEffectItem is not exist!! path = {0}", effectResource);
                return false;
            }

            Common.AddChildToGameObject(parent.gameObject, effectItem);
            if (effectItem == null)
            {
                return false;
            }
            if (parent == null)
            {
                GameObject.DestroyImmediate(effectItem);
                return false;
            }
            Common.SetLayer(effectItem, parent.gameObject.layer);
            // On Spine characters, every QH_SKBoneSlot in the instance is rebound to its named
            // skeleton bone through a BattleSkillBone, which takes over the slot's angle and
            // position flags. The slot component is then disabled. An existing BattleSkillBone is
            // reused, so a pooled instance used again does not gain a second one.
            if (character.mAnimationController is BattleAnimationControllerSpine)
            {
                BattleAnimationControllerSpine wModel = character.mAnimationController as BattleAnimationControllerSpine;
                QH_SKBoneSlot[] wSlotBones = effectItem.GetComponentsInChildren<QH_SKBoneSlot>();
                for (int i = 0; i < wSlotBones.Length; ++i)
                {
                    //搞定attach的嵌套问题
                    BattleSkillBone wSkillBone = wSlotBones[i].gameObject.GetComponent<BattleSkillBone>();
                    if (wSkillBone == null)
                    {
                        wSkillBone = wSlotBones[i].gameObject.AddComponent<BattleSkillBone>();
                    }
                    Spine.Bone wBone = wModel.mAnimation.skeleton.FindBone(wSlotBones[i].boneName);
                    wSkillBone.Initialize(wBone, character.mModelController, angle, offset, scale);
                    wSkillBone.canUpdateAngle = wSlotBones[i].canUpdateAngle;
                    wSkillBone.canUpdatePosition = wSlotBones[i].canUpdatePosition;
                    wSlotBones[i].enabled = false;
                }
            }
            return true;
        }
    }
}
