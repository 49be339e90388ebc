/*
 * Moves a camera rig along two paths. horizontalItem follows horizontalPath and supplies x,
 * verticalItem follows verticalPath and supplies z, and UpdateMainItem combines them into
 * mainItem's position and tilt. Drags arrive through UpdateCamera as a stored delta, which
 * LateUpdate decays and turns into clamped path percent changes, giving the camera inertia.
 * SetPosition goes the other way, mapping a world x and z to path percentages.
 */
using UnityEngine;
using System.Collections.Generic;

public class CityCamera : MonoBehaviour {

    public Transform horizontalItem;
    public QH_Path horizontalPath;
    public Transform verticalItem;
    public QH_Path verticalPath;
    public Transform mainItem;
    public Camera mainCamera;
    protected Vector3 lastPosition;
    private float increment = 0f;
    private Vector3 lastDelta;
    private Vector3 lastRecorDelta;
    private bool isDraging = false;

    [HideInInspector]
    private float speed = 0.5f;

    // Use this for initialization

    void Start ()
    {
        OnStart();
    }

    public void OnStart()
    {
        // The starting horizontal percent comes from local config, and the vertical percent starts
        // at 0. mainCamera is looked up only after the rig is placed.
        SetPathPercentHorizontal(LocalGameConfig.GetFloatValue("CityMianCamera.InitHorizontalPos"));
        SetPathPercentVertical(0);
        UpdateMainItem();
        mainCamera = mainItem.GetComponentInChildren<Camera>();
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void UpdateCamera(Vector3 delta)
    {
        // A zero delta is ignored so that it does not cancel motion that is still coasting. Any
        // other delta replaces the stored one rather than adding to it.
        if (delta.x == 0 && delta.y == 0)
        {
            return;
        }
        lastDelta = delta;
    }

    public void UpdateMainItem()
    {
        Vector3 pos = mainItem.position;
        // Position takes x from the horizontal item, z from the vertical one and y as their
        // average. Rotation takes z from horizontal and x from vertical, and keeps y.
        pos.x = horizontalItem.position.x;
        pos.z = verticalItem.position.z;
        pos.y = (horizontalItem.position.y + verticalItem.position.y) * 0.5f;
        mainItem.position = pos;

        Vector3 euler = mainItem.eulerAngles;
        euler.z = horizontalItem.eulerAngles.z;
        euler.x = verticalItem.eulerAngles.x;
        mainItem.eulerAngles = euler;
    }

    public void UpdataSpeedEnd()
    {
        horizontalPath.UpdataPeedEnd();
    }

    public void UpdatapeedStart()
    {
        horizontalPath.UpdatapeedStart();
    }

    public void SetPosition(Vector3 position)
    {
        float horizontalPer = GetHorizontalPer(position.x);
        float verticalPer = GetVerticalPer(position.z);

        SetPathPercentHorizontal(horizontalPer);
        SetPathPercentVertical(verticalPer);
        UpdateMainItem();
    }

    /// <summary>
    /// 根据x坐标获取比率 
    /// </summary>

    public float GetHorizontalPer(float x)
    {
        // Walks the nodes, adding each passed segment's share of totalpath plus the partial share
        // of the segment that contains x; nodes are taken to rise in x. With nodes at x 0, 10 and
        // 20 on a straight line (total 20), x = 15 adds 10/20 = 0.5, then 10 * 0.5 / 20 = 0.25,
        // giving 0.75. Shares use 3D segment length, so slopes count, and the list needs at least
        // one node.
        List<Vector3> points = horizontalPath.mPath.nodes;
        float totalDis = horizontalPath.totalpath;
        float attain = 0.0f;

        if (points == null) return 0;

        if (x <= points[0].x) return 0;
        if (x >= points[points.Count - 1].x) return 1;

        for (int i = 0; i < points.Count - 1; i++)
        {
            Vector3 start = points[i];
            Vector3 end = points[i + 1];

            float pathDis = Vector3.Distance(start, end);

            if (x > start.x && x <= end.x)
            {
                float attainPer = (x - start.x) / (end.x - start.x);
                attain += pathDis * attainPer / totalDis;
                break;
            }
            else
            {
                attain += pathDis / totalDis;
            }
        }
        return attain;
    }

    /// <summary>
    /// 根据z坐标获取比率
    /// </summary>

    public float GetVerticalPer(float z)
    {
        List<Vector3> points = verticalPath.mPath.nodes;
        float totalDis = verticalPath.totalpath;
        float attain = 0.0f;

        if (points == null) return 0;

        // Same walk as GetHorizontalPer, on the z values of the vertical path.
        if (z <= points[0].z) return 0;
        if (z >= points[points.Count - 1].z) return 1;

        for (int i = 0; i < points.Count - 1; i++)
        {
            Vector3 start = points[i];
            Vector3 end = points[i + 1];

            float pathDis = Vector3.Distance(start, end);

            if (z > start.z && z <= end.z)
            {
                float attainPer = (z - start.z) / (end.z - start.z);
                attain += pathDis * attainPer / totalDis;
                break;
            }
            else
            {
                attain += pathDis / totalDis;
            }
        }
        return attain;
    }

    public void SetPathPercentHorizontal(float percent)
    {
        if (horizontalPath == null)
        {
            return;
        }
        // Clamped so that seeking never leaves the path; for example, 1.3 seeks 1.
        percent = Mathf.Min(Mathf.Max(percent, 0f), 1f);
        horizontalPath.Seek(percent);
    }

    public void AddPathPercentHorizontal(float percent)
    {
        if (horizontalPath == null)
        { 
            return;
        }
        // Moves relative to the path's current percent, clamped to 0..1.
        percent += horizontalPath.percent;
        percent = Mathf.Min(Mathf.Max(percent, 0f), 1f);
        horizontalPath.Seek(percent);
    }

    public void SetPathPercentVertical(float percent)
    {
        if (verticalPath == null)
        {
            return;
        }
        percent = Mathf.Min(Mathf.Max(percent, 0f), 1f);
        verticalPath.Seek(percent);
    }

    public void AddPathPercentVertical(float percent)
    {
        if (verticalPath == null)
		{
			return;
		}
        percent += verticalPath.percent;
        percent = Mathf.Min(Mathf.Max(percent, 0f), 1f);
        verticalPath.Seek(percent);
    }

    public void SetMontionBlurEffect(bool on)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return;
        }
        
    }

    void LateUpdate()
    {
        // While fullvalue is nonzero, the rig is re-placed every frame. Unless isfull is set, any
        // coasting delta is dropped.
        if (horizontalPath.fullvalue != 0)
        {
            UpdateMainItem();

            if (!horizontalPath.isfull)
            {
                lastDelta = Vector3.zero;
            }
        }

        if (lastDelta == Vector3.zero)
        {
            return;
        }

        // Lerps toward zero by 3 * deltaTime, so at 60 fps about 5 percent of the delta is lost
        // each frame.
        lastDelta.x = Mathf.Lerp(lastDelta.x, 0f, 3f * Time.deltaTime);
        lastDelta.y = Mathf.Lerp(lastDelta.y, 0f, 3f * Time.deltaTime);

        // Pixels become path percent relative to screen width. A 100 pixel delta on a 1000 pixel
        // wide screen moves -0.05 horizontally, and the same y delta moves -0.15 vertically
        // because of the extra factor 3.
        AddPathPercentHorizontal(-1f * lastDelta.x / Screen.width * speed);
        AddPathPercentVertical(-1f * lastDelta.y / Screen.width * speed * 3f);
        UpdateMainItem();
    }
}
