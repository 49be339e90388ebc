using UnityEngine;

/// <summary>
/// Marks the battle's mask camera; Destroy removes the one in use when the battle cameras are
/// cleared.
/// </summary>
public class CameraMask : MonoBehaviour
{
	public static CameraMask current;

	void Awake()
	{
		current = this;
	}

	void OnDestroy()
	{
		if (current == this)
			current = null;
	}

	public static void Destroy()
	{
		if (current != null)
			Object.Destroy(current);
		current = null;
	}
}
