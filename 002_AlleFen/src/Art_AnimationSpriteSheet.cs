/*
 * Plays a `uvX` by `uvY` sprite sheet at `fps` frames per second by moving the main texture's
 * offset and scale each frame.
 */
using UnityEngine;

public class Art_AnimationSpriteSheet : MonoBehaviour
{
    public float uvX = 4f;
    public float uvY = 2f;
    public float fps = 24f;

    void Update()
    {
        if (renderer == null || renderer.material == null)
        {
            return;
        }

        int index = (int)(Time.time * fps);
        index = index % (int)(uvX * uvY);
        Vector2 size = new Vector2(1.0f / uvX, 1.0f / uvY);
        int indexU = index % (int)uvX;
        int indexY = index / (int)uvX;

        // With a 4x2 sheet at 24 fps and Time.time 1.3, index 31 wraps to 7, giving column 3, row
        // 1 and offset (0.75, 0); row 0 is the top of the texture.
        Vector2 offset = new Vector2(indexU * size.x, 1.0f - size.y - indexY * size.y);
        renderer.material.SetTextureOffset("_MainTex", offset);
        renderer.material.SetTextureScale("_MainTex", size);
    }
}
