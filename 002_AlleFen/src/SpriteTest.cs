/*
 * Player plays a named sprite animation, and SpAnimEventHandle emits particles from its emitter.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public exSprite character;
	
	void PlaySpriteAnim(string _name)
	{
		character.spanim.Play(_name);
	}
}
public class SpAnimEventHandle : MonoBehaviour
{
	public ParticleEmitter fx;
	void ShowEffect()
	{
		fx.Emit();
	}
}
