/*
 * Pins the object to a viewport point in every LateUpdate, in edit mode too. x_ and y_ are
 * converted to world space through the exPlane's render camera when there is one, otherwise
 * through Camera.main, keeping the current z. When neither camera exists, the object moves to x
 * and y of 0 at its current z.
 */
using UnityEngine;

[AddComponentMenu("ex2D Helper/Viewport Position")]
[ExecuteInEditMode]
public class exViewportPosition : MonoBehaviour {
    [System.NonSerialized]
    public exPlane plane;

    [SerializeField]
    protected float x_ = 0;

    [SerializeField]
    protected float y_ = 0;

    void Awake() {
        plane = GetComponent<exPlane>();
    }

    void LateUpdate() {
        Vector3 pos = Vector3.zero;
        pos.z = base.transform.position.z;

        if (plane != null && plane.renderCamera != null) {
            pos = plane.ViewportToWorldPoint(plane.renderCamera, this.x_, this.y_);
        }
        else if (Camera.main != null) {
            pos = Camera.main.ViewportToWorldPoint(new Vector3(this.x_, this.y_, base.transform.position.z));
            pos.z = base.transform.position.z;
        }

        // The position is assigned only when it changed, so an unchanged point does not rewrite
        // the transform every frame.
        if (pos != transform.position) {
            transform.position = pos;
        }
    }
    void OnEnable() {
        if (plane == null) {
            plane = GetComponent<exPlane>();
        }
    }

    #region properties
    public float x {
        set {
            if (value != this.x_) {
                this.x_ = value;
            }
        }
        get { return this.x_; }
    }

    public float y {
        set {
            if (value != this.y_) {
                this.y_ = value;
            }
        }
        get { return this.y_; }
    }
    #endregion
}
