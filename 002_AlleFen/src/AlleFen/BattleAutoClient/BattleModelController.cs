/*
 * Holds a battle character's model. CreateModel builds an empty "model" root under this object and
 * loads the body from the pool beneath it. UpdateDirection mirrors the body to face left or right,
 * on top of its base scale and any added buff scale. Fly gives the model root a velocity. Unity's
 * Update then moves the root, slows it by gravity, and lands it back at height 0.
 */
using System.Collections;
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// A battle character's model: model is the root under the character, bodyObject the loaded
	/// body with its Spine or ex2D animation. It faces the body, scales it by the buffs and lets it
	/// fly (power against gravity) when thrown.
	/// </summary>
	public class BattleModelController : MonoBehaviour
	{
		public GameObject model;
		public GameObject bodyObject;
		public SkeletonAnimation mAnimationSpine;
		public exSpriteAnimation mAnimationEx2D;
		public Vector3 baseScale = Vector3.one;
		public Vector3 additionScale = Vector3.one;
		public Vector3 power = Vector3.zero;
		public float gravity = 0;
		protected Vector2 faceDirection = new Vector2(1, 0);
		protected Spine.AnimationState.StartEndDelegate flyEndEvent;
		/// <summary>
		/// When set, the body is hidden once a flight lands.
		/// </summary>
		protected bool destroyOnLand;

		public IEnumerator CreateModel(BattleExCharacter character, string resPath, BATTLE_SIDE side, bool isHero)
		{
			model = new GameObject("model");
			Common.AddChildToGameObject(gameObject, model);
			model.layer = gameObject.layer;
			if (BattlePoolManagerEX.current != null)
				bodyObject = BattlePoolManagerEX.current.GetModel(resPath.ToLower());
			if (bodyObject == null)
				yield break;
			Common.AddChildToGameObject(model, bodyObject);
			Common.SetLayer(bodyObject, gameObject.layer);
			baseScale = character.mCharData.modelScale.ToVector3();
			bodyObject.transform.localScale = baseScale;
			mAnimationSpine = bodyObject.GetComponentInChildren<SkeletonAnimation>();
			mAnimationEx2D = bodyObject.GetComponentInChildren<exSpriteAnimation>();
			yield break;
		}

		public void UpdateDirection(Vector2 direction)
		{
			// A direction with x equal to 0 keeps the previous facing.
			if (direction.x != 0)
				faceDirection = direction;
			if (bodyObject == null)
				return;
			Vector3 scale = Vector3.Scale(baseScale, additionScale);
			// Only the sign of x carries the facing. For example, base (1,1,1) and addition
			// (1.5,1.5,1) facing left give a scale of (-1.5,1.5,1).
			scale.x = Mathf.Abs(scale.x) * (faceDirection.x < 0 ? -1 : 1);
			bodyObject.transform.localScale = scale;
		}

		public void Fly(float upPower, float gravity)
		{
			Fly(Vector3.up * upPower, gravity, false, null);
		}

		public void Fly(Vector3 power, float gravity, bool destroyOnLand, Spine.AnimationState.StartEndDelegate endEvent)
		{
			this.power = power;
			this.gravity = gravity;
			this.destroyOnLand = destroyOnLand;
			flyEndEvent = endEvent;
		}

		void Update()
		{
			if (model == null)
				return;
			// The facing is reapplied each frame while an added scale is set, so a change to
			// additionScale shows at once.
			if (bodyObject != null && additionScale != Vector3.one)
				UpdateDirection(faceDirection);
			if (power == Vector3.zero)
				return;
			float dt = Time.deltaTime;
			model.transform.localPosition += power * dt;
			power.y -= gravity * dt;
			// The model lands only while it is falling, so a launch that starts at height 0 is not
			// cut short. For example, an upward power of 10 with gravity 20 peaks after 0.5
			// seconds and lands about 1 second after launch.
			if (model.transform.localPosition.y <= 0 && power.y < 0)
			{
				Vector3 p = model.transform.localPosition;
				p.y = 0;
				model.transform.localPosition = p;
				power = Vector3.zero;
				if (flyEndEvent != null)
					flyEndEvent(null, 0);
				// The end event is cleared after it runs, so it fires once per flight.
				flyEndEvent = null;
				if (destroyOnLand && bodyObject != null)
					bodyObject.SetActive(false);
			}
		}
	}
}
