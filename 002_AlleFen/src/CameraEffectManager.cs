/*
 * A lazily created singleton that keeps the registered CameraEffectBase cameras and pushes one
 * zoom and offset to all of them through Refresh. Zoom requests are keyed by id, and the applied
 * zoom is the largest of them, never below 1. Shake starts one coroutine that recomputes a random,
 * fading offset each frame; a Shake while it runs only resets the timer and range.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// Screen shake and zoom of the battle cameras. A zoom is held per character until removed; the
/// largest one shows. A shake moves the cameras by a fading random offset.
/// </summary>
public class CameraEffectManager
{
	protected static CameraEffectManager _instance;

	public static CameraEffectManager Instance
	{
		get
		{
			if (_instance == null)
				_instance = new CameraEffectManager();
			return _instance;
		}
	}

	public QHList<CameraEffectBase> mCameraList = new QHList<CameraEffectBase>();
	protected QHDictionary<int, float> zoomList = new QHDictionary<int, float>();
	protected float shakeTime = 0;
	protected float shakeTimeMax = 0;
	protected Vector3 shakeRange = Vector3.zero;
	protected bool shaking = false;

	public void Add(CameraEffectBase cam)
	{
		if (cam != null && !mCameraList.Contains(cam))
			mCameraList.Add(cam);
	}

	public void Remove(CameraEffectBase cam)
	{
		mCameraList.Remove(cam);
	}

	public float currentZoom
	{
		get
		{
			float zoom = 1;
			for (int i = 0; i < zoomList.keyList.Count; i++)
				zoom = Mathf.Max(zoom, zoomList[zoomList.keyList[i]]);
			return zoom;
		}
	}

	public void AddScreenZoom(int id, float zoom)
	{
		if (zoomList.ContainsKey(id))
			zoomList[id] = zoom;
		else
			zoomList.Add(id, zoom);
		Refresh(Vector3.zero);
	}

	public void RemoveScreenZoom(int id)
	{
		zoomList.Remove(id);
		Refresh(Vector3.zero);
	}

	public void Shake(float time, Vector3 range)
	{
		shakeTime = time;
		shakeTimeMax = time;
		shakeRange = range;
		if (!shaking)
		{
			shaking = true;
			Common.StartCoroutine(ShakeUpdate());
		}
	}

	protected System.Collections.IEnumerator ShakeUpdate()
	{
		while (shakeTime > 0)
		{
			float fade = shakeTimeMax > 0 ? shakeTime / shakeTimeMax : 0;
			// Range is scaled by 0.01 and the remaining fraction: range 20 with half the time left
			// gives up to 0.1 either way.
			Vector3 offset = new Vector3(Random.Range(-shakeRange.x, shakeRange.x), Random.Range(-shakeRange.y, shakeRange.y), 0) * fade * 0.01f;
			Refresh(offset);
			shakeTime -= Time.deltaTime;
			yield return null;
		}
		Refresh(Vector3.zero);
		shaking = false;
	}

	protected void Refresh(Vector3 offset)
	{
		float zoom = currentZoom;
		// Walks backward so RemoveAt of destroyed cameras does not skip entries.
		for (int i = mCameraList.Count - 1; i >= 0; i--)
		{
			if (mCameraList[i] == null)
			{
				mCameraList.RemoveAt(i);
				continue;
			}
			mCameraList[i].Apply(zoom, offset);
		}
	}
}
