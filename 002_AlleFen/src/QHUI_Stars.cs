/*
 * Star node effects: MakeLine stretches and rotates a line sprite from one object toward another
 * and tints it, or hides it when there is no target. Cortin shows EX with a sound for 1.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class QHUI_Stars : UIBase
{
    public UISprite sprite;
    public GameObject EX;
    public void MakeLine(GameObject obj1, GameObject obj2, Color color)
    {
        if (obj2 == null)
        {
            sprite.gameObject.SetActive(false);
            return;
        }
        sprite.gameObject.SetActive(true);
        float distance = Vector2.Distance(obj1.transform.localPosition, obj2.transform.localPosition);
        // Length comes from local positions, while the angle below uses world positions.
        sprite.width = (int)distance;
        Vector3 difference = obj2.transform.position - obj1.transform.position;
        // Angle returns 0–180 degrees; the sign of the cross product's z picks the side. For
        // example, 90 with a negative z becomes 270.
        float rotationZ = Vector3.Angle(difference.normalized, obj1.transform.right);
        Vector3 cross = Vector3.Cross(obj1.transform.right, difference.normalized).normalized;
        if (cross.z < 0)
            rotationZ = 360 - rotationZ;
        // Adds to the sprite's current z angle rather than replacing it.
        sprite.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, sprite.transform.eulerAngles.z + rotationZ));
        sprite.color = color;
    }
    public void Cortin()
    {
        StartCoroutine(playEX());
    }
    IEnumerator playEX()
    {
        EX.SetActive(true);
        SoundManager.instance.PlaySE("Sound/SE/MagicUpdate");
        yield return new WaitForSeconds(1.5f);
        EX.SetActive(false);
    }
}
