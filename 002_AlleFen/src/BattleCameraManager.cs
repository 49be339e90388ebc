/*
 * Keeps a static registry of the battle cameras, keyed by CAMERA_TYPE. Initialize first drops
 * non-Main entries whose cameras are gone, then creates each missing camera as a child of
 * BattleCamera.current. Each new camera gets a depth offset from the main camera, and the Skill
 * camera is taken from CameraEffectManager by name. The resulting order, bottom to top, is main
 * +0, skill +2, character +3, foreground +5 (or +1 through SetSkillFront), mask +9 and post
 * effects +20. Clear destroys the cameras this class created, leaving Main and Skill, and empties
 * the registry. After that, Initialize can build everything again.
 */
using System;
using System.Collections.Generic;
using AlleFen;
using UnityEngine;

//! 战场摄像机管理器。
public class BattleCameraManager
{

	public static QHDictionaryEx<CAMERA_TYPE, Camera> mCameraList = new QHDictionaryEx<CAMERA_TYPE, Camera>();
	public enum CAMERA_TYPE
	{
		Main = 0,
		Character,
		Skill,
		BackGround,
		ForeGround, // 前景
		CameraEffect, // 后期特效。
		Mask,
		NONE
	}

	/// <summary>
	/// Returns null for any type that is not registered.
	/// </summary>
	static public Camera GetCamera(CAMERA_TYPE type)
	{
		if (mCameraList.ContainsKey(type))
			return mCameraList[type];
		return null;
	}

	static public void Initialize()
	{
		//! 清除摄像机。
		{
			QHList<CAMERA_TYPE> remove = new QHList<CAMERA_TYPE>();
			for (int i = 0; i < mCameraList.keyList.Count; ++i)
			{
				var type = mCameraList.keyList[i];
				// Main is never pruned, even if its camera is gone. The main setup below therefore
				// runs only when there is no Main entry at all.
				if (type == CAMERA_TYPE.Main) continue;
				var cam = mCameraList[type];
				if (cam == null)
				{
					remove.Add(type);
				}
			}
			// Removal is done after the scan so the key list is not changed while it is being
			// indexed.
			while (remove.Count > 0)
			{
				mCameraList.Remove(remove[0]);
				remove.RemoveAt(0);
			}
		}
		//! 建造层级摄像机。
		if (!mCameraList.ContainsKey(CAMERA_TYPE.Main))
		{
			// Sets bits 0–4, a culling mask of 31 (layers 0 through 4).
			BattleCamera.current.camera.cullingMask = 1;
			BattleCamera.current.camera.cullingMask |= 1 << 1;
			BattleCamera.current.camera.cullingMask |= 1 << 2;
			BattleCamera.current.camera.cullingMask |= 1 << 3;
			BattleCamera.current.camera.cullingMask |= 1 << 4;

			var main = BattleCamera.current.gameObject.AddComponent<CameraEffectBase>();
			main.InitializeFOV(CAMERA_TYPE.Main);
			SetCamera(CAMERA_TYPE.Main, BattleCamera.current.camera);
		}
		//! 设置角色摄像机。
		if (!mCameraList.ContainsKey(CAMERA_TYPE.Character))
		{
			// Renders layers 8–10, the two named layers, and the fixed layers 17 and 18 that
			// MakeMainCamera adds, at depth +3.
			var cam = MakeMainCamera(8, 10, LayerMask.NameToLayer("AttackObject"), LayerMask.NameToLayer("Object"));
			cam.transform.localPosition = LocalBattleConfig.GetFloat3Value("Battle.CharacterCamera.Position").ToVector3();
			cam.transform.localEulerAngles = LocalBattleConfig.GetFloat3Value("Battle.CharacterCamera.Rotation").ToVector3();
			cam.orthographic = false;
			cam.fieldOfView = LocalBattleConfig.GetFloatValue("Battle.CharacterCamera.FOV");
			var effectBase = cam.GetComponent<CameraEffectBase>();
			if (effectBase != null)
			{
				effectBase.InitializeFOV(CAMERA_TYPE.Character);
			}
			SetCamera(CAMERA_TYPE.Character, cam);
		}
		//! 设置前景摄像机。
		if (!mCameraList.ContainsKey(CAMERA_TYPE.ForeGround))
		{
			var cam = MakeSubCullingCamera(LayerMask.NameToLayer("ForeGround"));
			// Replaces the +4 default from MakeSubCullingCamera. SetSkillFront later switches this
			// depth between +1 and +5.
			cam.depth = BattleCamera.current.mCamera.depth + 5;
			var effectBase = cam.GetComponent<CameraEffectBase>();
			if (effectBase != null)
			{
				effectBase.InitializeFOV(CAMERA_TYPE.ForeGround);
			}
			SetCamera(CAMERA_TYPE.ForeGround, cam);
		}
		//! 设置后期特效摄像机。
		if (!mCameraList.ContainsKey(CAMERA_TYPE.CameraEffect))
		{
			var cam = MakeSubCullingCamera(LayerMask.NameToLayer("CameraEffect"));
			cam.depth = BattleCamera.current.mCamera.depth + 20;
			cam.orthographic = false;
			cam.fieldOfView = LocalBattleConfig.GetFloatValue("Battle.CharacterCamera.FOV");
			var effectBase = cam.GetComponent<CameraEffectBase>();
			if (effectBase != null)
			{
				effectBase.InitializeFOV(CAMERA_TYPE.CameraEffect);
			}
			SetCamera(CAMERA_TYPE.CameraEffect, cam);
		}
		//! 设置遮罩摄像机。
		if (!mCameraList.ContainsKey(CAMERA_TYPE.Mask))
		{
			// false skips CameraEffectBase, so unlike the other sub-cameras this one gets no
			// InitializeFOV call.
			var cam = MakeSubCullingCamera(LayerMask.NameToLayer("MiniMap"), false);
			cam.depth = BattleCamera.current.mCamera.depth + 9;
			cam.orthographic = true;
			cam.gameObject.AddComponent<CameraMask>();
			SetCamera(CAMERA_TYPE.Mask, cam);
		}

		//! 技能摄像机。
		for (int i = 0; i < CameraEffectManager.Instance.mCameraList.Count; ++i)
		{
			var item = CameraEffectManager.Instance.mCameraList[i];
			if (item.gameObject.name.Contains("SkillCamera"))
			{
				SetCamera(CAMERA_TYPE.Skill, item.mCamera);
				break;
			}
		}

		// GetCamera returns null when no Skill entry exists. This step therefore relies on a
		// SkillCamera having been found above or registered earlier.
		var camSkill = BattleCameraManager.GetCamera(CAMERA_TYPE.Skill);
		camSkill.depth = BattleCamera.current.mCamera.depth + 2;
	}

	/// <summary>
	/// Adds the entry or overwrites it, so registering a type again replaces its camera.
	/// </summary>
	protected static void SetCamera(CAMERA_TYPE t, Camera cam)
	{
		if (!mCameraList.ContainsKey(t))
		{
			mCameraList.Add(t, cam);
		}
		else
		{
			mCameraList[t] = cam;
		}
	}

	static public void SetSkillFront(bool isFront)
	{
		Camera cam = GetCamera(CAMERA_TYPE.ForeGround);
		if(cam == null)
		{
			return;
		}
		if(BattleCamera.current == null)
		{
			return;
		}
		if (isFront)
		{
			// At +1 the foreground draws below the skill camera (+2). At +5 it draws above the
			// character camera (+3).
			cam.depth = BattleCamera.current.mCamera.depth + 1;
		}
		else
		{
			cam.depth = BattleCamera.current.mCamera.depth + 5;
		}

	}

	static public void Clear()
	{
		for (int i = 0; i < mCameraList.keyList.Count; ++i)
		{
			var type = mCameraList.keyList[i];
			// Main and Skill are not created by this class, so they are left alive. Their entries
			// are still removed by the Clear below.
			if (type == CAMERA_TYPE.Main) continue;
			if (type == CAMERA_TYPE.Skill) continue;
			var cam = mCameraList[type];
			if (cam != null)
			{
				GameObject.Destroy(cam.gameObject);
			}
		}
		mCameraList.Clear();
		CameraMask.Destroy();
	}

	//! 添加以后不会被底层摄像机覆盖。
	static public Camera MakeSubCullingCamera(int layer)
	{
		return MakeSubCullingCamera(layer, true);
	}

	static public Camera MakeSubCullingCamera(int layer, bool withEffect)
	{
		var obj = new GameObject(string.Format("SubCamera({0})", LayerMask.LayerToName(layer)));
		var cam = obj.AddComponent<Camera>();
		cam.CopyFrom(BattleCamera.current.camera);
		// The camera renders only the one given layer. Its other settings are copied from the main
		// battle camera.
		cam.cullingMask = 1 << layer;
		Common.AddChildToGameObject(BattleCamera.current.gameObject, obj);
		cam.depth = BattleCamera.current.camera.depth + 4;
		// Clearing only depth lets this camera draw over lower-depth cameras instead of wiping
		// their image.
		cam.clearFlags = CameraClearFlags.Depth;
		if (withEffect)
		{
			cam.gameObject.AddComponent<CameraEffectBase>();
		}
		return cam;
	}

	//! 添加一个层级范围摄像机。
	static public Camera MakeMainCamera(int minlayer, int maxlayer, params int[] specialLayers)
	{
		var obj = new GameObject(string.Format("SubCamera({0})-({1})", LayerMask.LayerToName(minlayer), LayerMask.LayerToName(maxlayer)));
		var cam = obj.AddComponent<Camera>();
		cam.CopyFrom(BattleCamera.current.camera);
		QHList<int> layers = new QHList<int>();
		for (int i = minlayer; i <= maxlayer; ++i)
		{
			if (!layers.Contains(i))
			{
				layers.Add(i);
			}
		}
		for (int i = 0; i < specialLayers.Length; ++i)
		{
			if (!layers.Contains(specialLayers[i]))
			{
				layers.Add(specialLayers[i]);
			}
		}

		// These are added without a duplicate check, which is harmless because the mask is built
		// with OR.
		layers.Add(17);
		layers.Add(18);
		int mask = 0;
		for (int i = 0; i < layers.Count; ++i)
		{
			// The & 31 keeps each shift within the 32 bits of the mask.
			mask |= (1 << (layers[i] & 31));
		}
		cam.cullingMask = mask;
		Common.AddChildToGameObject(BattleCamera.current.gameObject, obj);
		cam.depth = BattleCamera.current.camera.depth + 3;
		cam.clearFlags = CameraClearFlags.Depth;
		cam.gameObject.AddComponent<CameraEffectBase>();
		return cam;
	}
	/// <summary>
	/// 添加额外剔除图层
	/// </summary>
	static public void AddCameraCullingMask(Camera camera, int minlayer, int maxlayer, params string[] specialLayers)
	{
		QHList<string> layers = new QHList<string>();
		for (int i = minlayer; i <= maxlayer; ++i)
		{
			string layerName = LayerMask.LayerToName(i);
			if (!layers.Contains(layerName))
			{
				layers.Add(layerName);
			}
		}
		for (int i = 0; i < specialLayers.Length; ++i)
		{
			if (!layers.Contains(specialLayers[i]))
			{
				layers.Add(specialLayers[i]);
			}
		}
		// ORs the named layers into the existing mask, so bits already set are never cleared.
		camera.cullingMask |= LayerMask.GetMask(layers.ToArray());
	}
}
