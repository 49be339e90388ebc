/*
 * Linearly tweens a transform from its current position to a target over `during` seconds, in
 * world or local space. Begin reuses or adds the component and calls Initialize, which records the
 * start and calls StartMove. Each Update adds scaled frame time and, every mFrameLimit frames,
 * moves the object by the time gathered. On completion, Finish snaps to the target and fires the
 * stored callbacks.
 */
using UnityEngine;

public class ObjectMove : MonoBehaviour
{
    public delegate void MoveEndDelegate();

    public ObjectMove.MoveEndDelegate finishEndEvent;
    public Vector3 targetPosition;
    public Vector3 startPosition;
    public float during = 0f;
    protected float timecount = 0f;
    public bool isFinished = false;
    public EventRecieverData eventData;
    public bool isLocal = false;
    protected Transform mCachedTransform;

    public bool pause = false;
    public bool autoUpdate = true;
    private float mDeltaTime;
    private float mFrameCount;
    /// <summary>
    /// Number of frames gathered per position update. With 1 the object moves every frame.
    /// </summary>
    public float mFrameLimit = 1;
    public float mTimeScale = 1f;

    private void Start()
    {
    }

    public void Update()
    {
        if (this.autoUpdate)
        {
            this.OnUpdate();
        }
    }

    public void OnUpdate()
    {
        if (this.pause)
        {
            return;
        }
        this.mDeltaTime += Time.deltaTime * this.mTimeScale;
        this.mFrameCount ++;
        if (this.mFrameCount >= this.mFrameLimit) {
            this.UpdatePosition(this.mDeltaTime);
            this.mFrameCount = 0f;
            this.mDeltaTime = 0f;
        }
    }

    private void UpdatePosition(float deltaTime)
    {
        if (this.isFinished)
        {
            return;
        }
        this.timecount += deltaTime;
        if (this.isLocal)
        {
            // Lerp clamps its fraction to 1, so a frame that passes `during` lands on the target.
            this.mCachedTransform.localPosition = Vector3.Lerp(this.startPosition, this.targetPosition, this.timecount / this.during);
        }
        else
        {
            this.mCachedTransform.position = Vector3.Lerp(this.startPosition, this.targetPosition, this.timecount / this.during);
        }
        if (this.timecount >= this.during && !this.isFinished)
        {
            this.Finish();
        }
    }

    public void Finish()
    {
        this.isFinished = true;
        if (this.isLocal)
        {
            this.mCachedTransform.localPosition = this.targetPosition;
        }
        else
        {
            this.mCachedTransform.position = this.targetPosition;
        }
        // Both callbacks are cleared before either is called. A callback that starts a new move on
        // this component can then set fresh callbacks without losing them.
        EventRecieverData data = this.eventData;
        ObjectMove.MoveEndDelegate endEvent = this.finishEndEvent;
        this.eventData = null;
        this.finishEndEvent = null;
        if (data != null)
        {
            data.Call();
        }
        if (endEvent != null)
        {
            endEvent();
        }
    }

    public void StartMove()
    {
        this.mFrameCount = 0;
        this.mDeltaTime = 0;
        this.timecount = 0f;
        // A zero duration finishes inside this call. Callbacks assigned after Begin returns never
        // run for such a move.
        if (this.during == 0f)
        {
            this.Finish();
        }
        else
        {
            this.isFinished = false;
        }
    }

    public void Initialize(GameObject obj, Vector3 targetPosition, float during)
    {
        this.Initialize(obj, targetPosition, during, false);
    }

    public void Initialize(GameObject obj, Vector3 targetPosition, float during, bool isLocal)
    {
        if (isLocal)
        {
            this.startPosition = obj.transform.localPosition;
        }
        else
        {
            this.startPosition = obj.transform.position;
        }
        this.isLocal = isLocal;
        this.mCachedTransform = obj.transform;
        this.targetPosition = targetPosition;
        this.during = during;
        this.pause = false;
        this.autoUpdate = true;
        this.StartMove();
    }

    public static ObjectMove Begin(GameObject obj, Vector3 targetPosition, float during)
    {
        return ObjectMove.Begin(obj, targetPosition, during, false);
    }

    public static ObjectMove Begin(GameObject obj, Vector3 targetPosition, float during, bool isLocal)
    {
        ObjectMove objectMove = obj.GetComponent<ObjectMove>();
        if (objectMove == null)
        {
            objectMove = obj.AddComponent<ObjectMove>();
        }
        objectMove.Initialize(obj, targetPosition, during, isLocal);
        return objectMove;
    }
}
