/*
 * Attaches a pooled visual prefab to the attacking character when the effect acts. Initialize
 * copies the bone name, resource path, offset, angle and scale from the table row. OnAct creates
 * skillObject under the model, bound either to the model origin or to a named Spine bone through
 * BattleSkillBone. It then starts a coroutine that fetches the prefab, parents it there, binds its
 * QH_SKBoneSlot children to Spine bones and keeps it until skillObject is gone. OnDestroy destroys
 * skillObject, which ends that coroutine's wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AlleFen.BattleAutoClient
{
	[System.Serializable]
	public class BattleSkillEffectEx_Resource : BattleSkillEffectEx_Base {
        public bool isWorldPosition;
        public string boneName = string.Empty;
        public string resourcePath = string.Empty;
        public Vector3 boneOffset = Vector3.zero;
        public Vector3 boneAngle = Vector3.zero;
        public Vector3 boneScale = Vector3.one;
        
        
        public BattleSkillEffectEx_Resource(BattleExCharacter attacker, SkillIndentify skillIndentify, int effectid, float delay) : base(attacker, skillIndentify, effectid, delay)
        {

        }

        protected override void Initialize(BattleExCharacter attacker, SkillIndentify skillIndentify, int effectid, float delay)
        {
            // C# runs field initializers before the base constructor, so the assignments below,
            // made while the base constructor runs, are not reset to the field defaults. A missing
            // row or dead attacker keeps the empty defaults, and OnAct then returns without
            // creating anything.
            base.Initialize(attacker, skillIndentify, effectid, delay);

            if (tableSkillEffect == null 
				|| mAttacker == null 
				|| mAttacker.IsDead())
            {
                return;
            }

            boneName = tableSkillEffect.Bone;
            resourcePath = tableSkillEffect.EffectResource;
            // Invalid table vectors fall back to no offset, no rotation and unit scale.
            boneOffset = TABLE.IsInvalid(tableSkillEffect.Offset) ? Vector3.zero : tableSkillEffect.Offset.ToVector3();
            boneAngle = TABLE.IsInvalid(tableSkillEffect.Angle) ? Vector3.zero : tableSkillEffect.Angle.ToVector3();
            boneScale = TABLE.IsInvalid(tableSkillEffect.Scale) ? Vector3.one : tableSkillEffect.Scale.ToVector3();
        }

        public override void OnAct()
        {
            base.OnAct();

            if(mAttacker == null || mAttacker.IsDead()){
                return ;
            }

            // Both a bone and a resource are required. Without either, the effect still runs its
            // timers but shows nothing.
            if (string.IsNullOrEmpty(boneName))
            {
                return;
            }

            if (string.IsNullOrEmpty(resourcePath))
            {
                return;
            }
            
            skillObject = new  GameObject("Root " + boneName);
            skillObject.transform.parent = mAttacker.mModelController.model.transform;
            
            BattleSkillBone softBody = null;
            
            // The CharacterOriginRoot name binds to the model itself with no Spine bone; any other
            // name needs a Spine animation controller. With neither, skillObject stays a plain
            // child of the model with no BattleSkillBone, and the prefab still loads under it.
            if(boneName == ("CharacterOriginRoot")){
                Common.AddChildToGameObject(mAttacker.mModelController.model, skillObject);
                Common.SetLayer(skillObject, mAttacker.mModelController.model.layer);
                
                softBody = skillObject.AddComponent<BattleSkillBone>();
                softBody.Initialize(null, mAttacker.mModelController, boneAngle, boneOffset, boneScale);
            }else if(mAttacker.mAnimationController is BattleAnimationControllerSpine){

                BattleAnimationControllerSpine animController = mAttacker.mAnimationController as BattleAnimationControllerSpine;
                Spine.Bone boneSpine = animController.mAnimation.skeleton.FindBone(boneName);

                // An unknown bone name leaves an empty skillObject, which OnDestroy later removes.
                if(boneSpine == null){
                    LogManager.Instance.LogError("tableSkillEffect ID = ({0}) 's  Bone is Null!! bone = ({1})", effectId, boneName);
                    return ;
                }

                softBody = skillObject.AddComponent<BattleSkillBone>();
                softBody.Initialize(boneSpine, mAttacker.mModelController, boneAngle, boneOffset, boneScale);
                Common.SetLayer(skillObject, mAttacker.mModelController.model.layer);
            }

            if (softBody != null)
            {
                softBody.isWorldPosition = isWorldPosition;
            }
            // The offset, angle and scale are passed again so that the prefab's own bone slots use
            // the same values.
            Common.StartCoroutine(MakeBoneItem_Impl(resourcePath, skillObject, boneOffset, boneAngle, boneScale));
        }

        /// <summary>
        /// Load Bone Item
        /// </summary>
        protected IEnumerator MakeBoneItem_Impl(string effectResource, GameObject parent, Vector3 offset, Vector3 angle, Vector3 scale)
        {
            // Nothing is parented if parent is already destroyed. The loop below then exits at
            // once, and the item is destroyed in the same step.
            GameObject boneitem = BattlePoolManagerEX.current.GetModel(effectResource);
            
            if (boneitem == null)
            {
                LogManager.Instance.LogError("Resource is not exit! Path = ({0})", effectResource);
                yield break;
            }
            
            // 碰撞体实例化
            if (parent != null)
            {
                Common.AddChildToGameObject(parent, boneitem);
                Common.SetLayer(boneitem, parent.layer);
                // 特效作为子节点 随骨骼一起播放 骨骼destory时特效也会随之destory
                UpdateBoneScript(boneitem, parent, offset, angle, scale);
            }

            // Unity's null check is true for destroyed objects, so this waits one frame at a time
            // until OnDestroy destroys skillObject, then destroys the item.
            while (parent != null)
            {
                yield return new WaitForEndOfFrame();
            }
            
            GameObject.DestroyImmediate(boneitem);
        }

        /// <summary>
        /// Only Spine characters are handled. Each QH_SKBoneSlot in the prefab gets a
        /// BattleSkillBone, reused if one is present, bound to the skeleton bone named by the
        /// slot's boneName. The BattleSkillBone copies the slot's angle, position and world-space
        /// flags, and the slot component is then disabled.
        /// </summary>
        protected void UpdateBoneScript(GameObject boneitem, GameObject parent, Vector3 offset, Vector3 angle, Vector3 scale)
        {
            // 连接碰撞体的骨骼
            if (parent == null)
            {
                return;
            }
            
            // 通过脚本更新NGUI组件中骨骼对碰撞体位置变换
            if (mAttacker.mAnimationController is BattleAnimationControllerSpine)
            {
            }
            else
            {
                return;
            }
            BattleAnimationControllerSpine animController = mAttacker.mAnimationController as BattleAnimationControllerSpine;
            QH_SKBoneSlot[] boneSlots = boneitem.GetComponentsInChildren<QH_SKBoneSlot>();
            for (int j = 0; j < boneSlots.Length; j++)
            {
                BattleSkillBone softBody = boneSlots[j].gameObject.GetComponent<BattleSkillBone>();
                
                if (softBody == null)
                {
                    softBody = boneSlots[j].gameObject.AddComponent<BattleSkillBone>();
                }

                Spine.Bone boneSpine = animController.mAnimation.skeleton.FindBone(boneSlots[j].boneName);
                softBody.Initialize(boneSpine, mAttacker.mModelController, angle, offset, scale);
                softBody.canUpdateAngle = boneSlots[j].canUpdateAngle;
                softBody.canUpdatePosition = boneSlots[j].canUpdatePosition;
                softBody.isWorldPosition = boneSlots[j].isWorldPosition;
                boneSlots[j].enabled = false;
            }

            // DontRequireReceiver means the message is dropped silently when no component on
            // parent handles UpdateParticleList.
            parent.SendMessage("UpdateParticleList", SendMessageOptions.DontRequireReceiver);
        }

        public override void OnDestroy()
        {
			base.OnDestroy();
            // Destroying skillObject also ends the wait in MakeBoneItem_Impl, which then destroys
            // the loaded item.
            if (skillObject != null)
            {
                GameObject.DestroyImmediate(skillObject);
            }
        }
	}
}
