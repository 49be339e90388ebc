using UnityEngine;

/// <summary>
/// Put on a name card in the city: with autoFaceToCamera it turns to face the main camera each frame.
/// </summary>
public class CameraIsRenderingObject : MonoBehaviour
{
	public bool autoFaceToCamera;

	void LateUpdate()
	{
		if (!autoFaceToCamera)
			return;
		Camera cam = Camera.main;
		if (cam != null)
			transform.rotation = cam.transform.rotation;
	}
}
