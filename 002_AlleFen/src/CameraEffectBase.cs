using UnityEngine;

/// <summary>
/// A camera that takes part in the battle's camera effects: it keeps its starting field of view
/// and position so zoom and shake can be applied to them and undone.
/// </summary>
public class CameraEffectBase : MonoBehaviour
{
	public Camera mCamera;
	public BattleCameraManager.CAMERA_TYPE cameraType = BattleCameraManager.CAMERA_TYPE.NONE;
	public float baseFieldOfView;
	public float baseOrthographicSize;
	public Vector3 basePosition;

	void Awake()
	{
		mCamera = GetComponent<Camera>();
		CameraEffectManager.Instance.Add(this);
	}

	void OnDestroy()
	{
		CameraEffectManager.Instance.Remove(this);
	}

	public void InitializeFOV(BattleCameraManager.CAMERA_TYPE type)
	{
		cameraType = type;
		if (mCamera == null)
			mCamera = GetComponent<Camera>();
		if (mCamera != null)
		{
			baseFieldOfView = mCamera.fieldOfView;
			baseOrthographicSize = mCamera.orthographicSize;
		}
		basePosition = transform.localPosition;
	}

	/// <summary>
	/// zoom above 1 narrows the view; offset moves the camera from its starting place.
	/// </summary>
	public void Apply(float zoom, Vector3 offset)
	{
		if (mCamera != null && zoom > 0)
		{
			if (baseFieldOfView > 0)
				mCamera.fieldOfView = baseFieldOfView / zoom;
			if (baseOrthographicSize > 0)
				mCamera.orthographicSize = baseOrthographicSize / zoom;
		}
		transform.localPosition = basePosition + offset;
	}
}
