using UnityEngine;

/// <summary>
/// The battle scene's main camera; current is the one last enabled.
/// </summary>
public class BattleCamera : MonoBehaviour
{
	public static BattleCamera current;

	public Camera mCamera;
	public bool CanTouch = false;

	public new Camera camera
	{
		get
		{
			if (mCamera == null)
				mCamera = GetComponent<Camera>();
			return mCamera;
		}
	}

	void Awake()
	{
		current = this;
		if (mCamera == null)
			mCamera = GetComponent<Camera>();
	}

	void OnEnable()
	{
		current = this;
	}

	void OnDestroy()
	{
		if (current == this)
			current = null;
	}
}
