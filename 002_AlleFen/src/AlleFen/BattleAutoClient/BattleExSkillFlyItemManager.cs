/*
 * Moves projectiles from one grid cell to another in a straight line. Add turns both cells into
 * world positions and works out the flight time from the effect's speed. OnUpdate moves each
 * projectile and finishes it on arrival: it destroys the flying object and places the end resource
 * at the target.
 */
using UnityEngine;

namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The projectiles of the playback: each flies from one cell to another in the time its
	/// effect's speed gives, then shows its end resource and goes.
	/// </summary>
	public class BattleExSkillFlyItemManager
	{
		public class FlyItem
		{
			public GameObject obj;
			public Vector3 from;
			public Vector3 to;
			public float time;
			public float lifeTime;
			public string endResource;
		}

		public SceneAI_BattleAuto mSceneAI;
		public QHList<FlyItem> mItemList = new QHList<FlyItem>();

		public BattleExSkillFlyItemManager(SceneAI_BattleAuto sceneAI)
		{
			mSceneAI = sceneAI;
		}

		public void Add(int effectId, Int2 from, Int2 to)
		{
			QH_Data_SkillEffect table = TableManager.Instance.TableSkillEffect.GetElement(effectId);
			if (table == null)
				return;
			FlyItem item = new FlyItem();
			item.from = BEXScript_TableHelper.GetWorldGridPosition(from);
			item.to = BEXScript_TableHelper.GetWorldGridPosition(to);
			// A speed of zero or less is treated as 1, which also prevents dividing by zero.
			float speed = table.Speed.field1 > 0 ? table.Speed.field1 : 1;
			// For example, cells 3 world units apart at speed 6 give a lifeTime of 0.5 seconds.
			item.lifeTime = (item.to - item.from).magnitude / speed;
			item.endResource = table.FlyEndResource;
			if (!string.IsNullOrEmpty(table.EffectResource) && BattlePoolManagerEX.current != null)
			{
				item.obj = BattlePoolManagerEX.current.GetModel(table.EffectResource);
				if (item.obj != null)
					item.obj.transform.position = item.from;
			}
			// An item is kept even when it has no visible object, so its end resource still
			// appears on arrival.
			mItemList.Add(item);
		}

		public void OnUpdate(float deltaTime)
		{
			// The list is walked backwards because finished items are removed during the walk.
			for (int i = mItemList.Count - 1; i >= 0; i--)
			{
				FlyItem item = mItemList[i];
				item.time += deltaTime;
				// A lifeTime of 0 (same start and end cell) gives t = 1, so the item finishes on
				// its first update.
				float t = item.lifeTime > 0 ? Mathf.Clamp01(item.time / item.lifeTime) : 1;
				if (item.obj != null)
					item.obj.transform.position = Vector3.Lerp(item.from, item.to, t);
				if (t >= 1)
				{
					Finish(item);
					mItemList.RemoveAt(i);
				}
			}
		}

		protected void Finish(FlyItem item)
		{
			if (item.obj != null)
				GameObject.Destroy(item.obj);
			if (!string.IsNullOrEmpty(item.endResource) && BattlePoolManagerEX.current != null)
			{
				GameObject end = BattlePoolManagerEX.current.GetModel(item.endResource);
				if (end != null)
					end.transform.position = item.to;
			}
		}

		public void Clear()
		{
			// Items cleared here are destroyed without showing their end resource.
			for (int i = 0; i < mItemList.Count; i++)
			{
				if (mItemList[i].obj != null)
					GameObject.Destroy(mItemList[i].obj);
			}
			mItemList.Clear();
		}
	}
}
