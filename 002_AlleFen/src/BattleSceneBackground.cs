using UnityEngine;

/// <summary>
/// The backdrop of the shared battle scene; SetTexture swaps its picture for the scene being
/// fought.
/// </summary>
public class BattleSceneBackground : MonoBehaviour
{
	public Renderer background;

	public void SetTexture(Texture tex)
	{
		if (background == null)
			background = GetComponentInChildren<Renderer>();
		if (background != null)
			background.material.mainTexture = tex;
	}
}
