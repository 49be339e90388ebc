/*
 * Makes a UITexture mask with a rectangular hole. Assigning size copies the material and writes
 * the hole's normalized bounds into it, and HitCheck reports no hit inside the hole. OnStart
 * installs HitCheck and hides the object.
 */
using UnityEngine;

public class MaskHitCheck : MonoBehaviour
{
    public UITexture tex;
    private Vector2 _size;
    public Vector2 pos;
    private Transform _tran;
    private float _width = 3000;
    private float _height = 3000;
    public float roundRadius = 0.02f;
    public float aspect = 0.78f;
    public Vector2 size
    {
        get { return _size; }
        set
        {
            _size = value;
            ResetMaterial();
        }
    }

    void Awake()
    {
        _tran = transform;
    }

    public void OnStart()
    {
        gameObject.SetActive(false);
        tex.hitCheck = HitCheck;
    }

    void ResetMaterial()
    {
        // A negative size widens the hole to cover the whole area.
        if (_size.x < 0 || _size.y < 0)
            _size = new Vector2(_width, _height);

        // Maps local bounds to 0..1 over the 3000 by 3000 area; pos (0,0) with size (300,600)
        // gives (0.45, 0.4, 0.55, 0.6).
        Vector4 _range = new Vector4((pos.x + _width / 2- size.x / 2)/_width,
            (pos.y + _height / 2- size.y / 2)/ _height,
            (pos.x + _width / 2+ size.x / 2) / _width,
            (pos.y + _height / 2+ size.y / 2) / _height);

        // Copies the material so that other textures sharing it are not changed.
        Material m = new Material(tex.material); 
        m.SetVector("_Range", _range);
        m.SetFloat("_RoundRadius", roundRadius);
        m.SetFloat("_Aspect", aspect);

        tex.material = m;
    }

    bool HitCheck(Vector3 worldPos)
    {
        // pos and size are compared in this transform's local space, so the hole moves and scales
        // with the object.
        Vector3 localpos = _tran.InverseTransformPoint(worldPos);

        //如果击中局部中心范围，那么返回false,即不能点击
        if (localpos.x > pos.x - size.x/2 && localpos.y > pos.y - size.y/2 && localpos.x < pos.x + size.x / 2
            && localpos.y < pos.y + size.y / 2)
            return false;
        //返回true,即能点击
        return true;
    }

}
