using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// Keeps an effect on a Spine bone of a character's model (or on the model itself when there is
	/// no bone), with an offset, angle and scale.
	/// </summary>
	public class BattleSkillBone : MonoBehaviour
	{
		public Spine.Bone bone;
		public BattleModelController modelController;
		public Vector3 angle;
		public Vector3 offset;
		public Vector3 scale = Vector3.one;
		public bool isWorldPosition = false;
		public bool canUpdateAngle = true;
		public bool canUpdatePosition = true;

		public void Initialize(Spine.Bone bone, BattleModelController modelController, Vector3 angle, Vector3 offset, Vector3 scale)
		{
			this.bone = bone;
			this.modelController = modelController;
			this.angle = angle;
			this.offset = offset;
			this.scale = scale;
			transform.localScale = scale;
			transform.localEulerAngles = angle;
			Refresh();
		}

		void LateUpdate()
		{
			Refresh();
		}

		protected void Refresh()
		{
			if (modelController == null || modelController.model == null)
				return;
			Vector3 root = modelController.model.transform.position;
			if (canUpdatePosition)
			{
				Vector3 local = offset;
				if (bone != null)
					local += new Vector3(bone.WorldX, bone.WorldY, 0);
				transform.position = isWorldPosition ? root + offset : root + local;
			}
			if (canUpdateAngle && bone != null)
				transform.localEulerAngles = angle + new Vector3(0, 0, bone.WorldRotation);
		}
	}
}
