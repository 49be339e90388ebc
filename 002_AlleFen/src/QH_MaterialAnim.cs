/*
 * Every frame frames, steps to the next texture offset and scale pair on the renderer's shared
 * material, wrapping after the last offset entry. Entry 0 is first shown only after the first
 * wrap.
 */
using UnityEngine;

public class QH_MaterialAnim : MonoBehaviour {

	public Vector2[] offsetList;
	public Vector2[] scaleList;
	public int frame = 10;
	
	protected int count = 0;
	protected int playCount = 0;
	
	void Update () {
		count++;
		
		if(count >= frame)
		{
			playCount++;
			
			if(playCount >= offsetList.Length)
			{
				playCount = 0;
			}
			
			Play();
			
			count = 0;
		}
	}
	
	void Play()
	{
		gameObject.renderer.sharedMaterial.mainTextureOffset = offsetList [playCount];
		gameObject.renderer.sharedMaterial.mainTextureScale = scaleList [playCount];
	}	
}
