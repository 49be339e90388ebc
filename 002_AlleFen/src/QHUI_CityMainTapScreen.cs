/*
 * Handles touch input over the city main screen. A two-finger pinch changes the main camera's
 * field of view within configured limits, and once fewer than two touches remain the view eases
 * back to the field of view captured in OnStart. Single-finger drags are scaled by a configured
 * speed and passed to SceneCityMain, as are drag start and end. Name cards are parented under a
 * container panel created on first use. Pinch and drag do nothing unless the new-player guide
 * reports free time, and pinch also stops while a UI window is open.
 */
using UnityEngine;

public class QHUI_CityMainTapScreen : UIBase {

    public SceneCityMain cityMain;
    //摄像机指向区域出现名字摘要卡
    protected GameObject mNameCardContainer;

    protected bool isBeginMultyTouch = false;
    protected float touchDistance;


    /// <summary>
    /// Overwritten in OnStart with the camera's current field of view; this is the rest value
    /// Update eases back to.
    /// </summary>
    protected float cameraField = 40f;
    protected float minField = 10f;
    protected float maxField = 50f;
    protected float speedField = 1f;
    protected float returnSpeedField = 40f;


    protected bool isBeginDrag = false;

    protected float leftBorderValue = 0.2f;
    protected float rightBorderValue = 0.8f;
    protected float maxRotAngel = 15f;

    protected float borderReturnTime = 0.5f;

    protected Camera mMainCamera ;

    public override void OnStart() {
        cityMain = Object.FindObjectOfType<SceneCityMain>(); ;
        mMainCamera = Camera.main;
        cameraField = mMainCamera.fieldOfView;
        if (!isUIInitialized) {
            // Limits and speeds are read only while isUIInitialized is false, so a later OnStart
            // keeps the values already loaded.
            minField = LocalGameConfig.GetFloatValue("Camera.MinDistance");
            maxField = LocalGameConfig.GetFloatValue("Camera.MaxDistance");
            speedField = LocalGameConfig.GetFloatValue("Camera.ScaleSpeed");
            returnSpeedField = LocalGameConfig.GetFloatValue("Camera.ReturnSpeed");
        }

        base.OnStart();
    }

    void Update() {
        if (!isUIInitialized)
            return;
        if (Input.touchCount > 1) {
            if (!NewPlayerGuideManager.Instance.isFreeTime) {
                return;
            }
            if (UIManager.Instance.IsOpenUIWindow()) {
                return;
            }
            isBeginMultyTouch = true;
            Touch touch1 = Input.GetTouch(0);
            Touch touch2 = Input.GetTouch(1);

            // A zero distance marks the first frame of a pinch: it only records the finger gap and
            // skips zooming, so the view does not jump.
            if (touchDistance == 0) {
                touchDistance = Vector2.Distance(touch1.position, touch2.position);
                return;
            }
            float newTouchDistance = Vector2.Distance(touch1.position, touch2.position);

            float newField = mMainCamera.fieldOfView;
            // Spreading the fingers lowers the field of view (zoom in) and pinching raises it.
            // Example: gap 200 to 210 with speedField 1 gives a change of -10, and the result is
            // then clamped to [minField, maxField].
            newField += (touchDistance - newTouchDistance) * speedField;
            if (newField > maxField)
                newField = maxField;
            if (newField < minField)
                newField = minField;

            mMainCamera.fieldOfView = newField;
            // Storing the new gap makes each frame's change relative to the previous frame, not to
            // the pinch start.
            touchDistance = newTouchDistance;
        } else {
            if (isBeginMultyTouch) {
                // Clearing the gap makes the next pinch start by measuring again instead of
                // zooming from a stale distance.
                isBeginMultyTouch = false;
                touchDistance = 0;
            }

            if (mMainCamera.fieldOfView != cameraField) {
                float newField = mMainCamera.fieldOfView;
                // Eases back at returnSpeedField degrees per second and clamps so it never
                // overshoots. Example: 40 per second and a 0.02 s frame move 0.8 degrees per
                // frame.
                float addField = Time.deltaTime * returnSpeedField;
                if (newField < cameraField) {
                    newField += addField;
                    if (newField > cameraField) {
                        newField = cameraField;
                    }
                    mMainCamera.fieldOfView = newField;
                }

                // After the first branch newField is either at cameraField or still above it, so
                // only one branch changes the camera in a frame.
                if (newField > cameraField) {
                    newField -= addField;
                    if (newField < cameraField) {
                        newField = cameraField;
                    }
                    mMainCamera.fieldOfView = newField;
                }
            }
        }
    }

    public void AddNameCard(GameObject obj) {
        // The container is created on the first call: it is a child of this UI on the "Object"
        // layer, with a UIPanel at depth -2.
        if (mNameCardContainer == null) {
            mNameCardContainer = new GameObject("NameCardContainer");
            Common.AddChildToGameObject(this.gameObject, mNameCardContainer);
            mNameCardContainer.layer = LayerMask.NameToLayer("Object");
            mNameCardContainer.AddComponent<UIPanel>().alpha = 1;
            mNameCardContainer.GetComponent<UIPanel>().depth = -2;
        }

        obj.transform.parent = mNameCardContainer.transform;
    }

    public void OnDrag(Vector2 delta) {
        // Ignores drags during multi-touch so a pinch does not also pan the camera.
        if (UICamera.touchCount > 1)
            return;
        if (!NewPlayerGuideManager.Instance.isFreeTime) {
            return;
        }

        // Read on every drag event; a value of -1 falls back to a factor of 0.1.
        float dragSpeed = LocalGameConfig.GetFloatValue("CityMain.DragSpeed");
        cityMain.UpdateCamera(delta * (dragSpeed == -1 ? 0.1f : dragSpeed));
    }

    public void OnDragStart() {
        cityMain.DragStart();
    }

    public void OnDragEnd() {
        cityMain.DragEnd();
    }

    private void ShowNameCard() {
        // Expects a TweenAlpha on the container. AddNameCard only adds a UIPanel.
        mNameCardContainer.GetComponent<TweenAlpha>().Play(true);
    }


    private void HideNameCard() {
        mNameCardContainer.GetComponent<TweenAlpha>().Play(false);
    }

    /// <summary>
    /// Compares two direction vectors by half-plane and change in y. Example: old (1,1) to new
    /// (1,0) has both x at 0 or above and y falling, so it returns true.
    /// </summary>
    private bool isClockwise(Vector2 oldFoward, Vector2 Foward) {
        if ((Foward.y < oldFoward.y && Foward.x >= 0 && oldFoward.x >= 0) || (Foward.x <= 0 && oldFoward.x >= 0 && Foward.y <= 0 && oldFoward.y <= 0) || (Foward.x <= 0 && oldFoward.x <= 0 && Foward.y > oldFoward.y) || (Foward.x >= 0 && oldFoward.x <= 0 && Foward.y >= 0 && oldFoward.y >= 0)) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Maps the horizontal path percent to an angle. Below 0.2 it rises linearly to maxRotAngel at
    /// 0, above 0.8 it falls to -maxRotAngel at 1, and in between it is 0. Examples: 0.1 gives
    /// 15·(0.1/0.2)=7.5, and 0.9 gives -15·(0.1/0.2)=-7.5.
    /// </summary>
    private float GetCurrentCameraAngel() {
        float persentH = cityMain.mCityCameraPath.horizontalPath.percent;
        if (persentH < leftBorderValue) {
            return maxRotAngel * ((leftBorderValue - persentH) / leftBorderValue);
        } else if (persentH > rightBorderValue) {
            return -maxRotAngel * ((persentH - rightBorderValue) / (1 - rightBorderValue));
        }
        return 0;
    }
}
