using UnityEngine;

/// <summary>
/// Keeps a particle effect drawn just above the NGUI widget it belongs to.
/// </summary>
public class ParticleRendererEX : MonoBehaviour
{
	public UIWidget m_target;

	void LateUpdate()
	{
		if (m_target == null)
			return;
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].sortingOrder = m_target.depth + 1;
		}
	}
}
