/*
 * Moves moveItem along the polyline of an iTweenPath's nodes, placed by a fraction of the total
 * length passed to Seek. When Seek is called with exactly 0 or 1, the item eases up to 4 units
 * past that end node along x. While isfull is false, Update eases that overshoot back to the end
 * node. UpdatapeedStart and UpdataPeedEnd set and clear isfull.
 */
using UnityEngine;

public class QH_Path : MonoBehaviour {
	
	private const float offsetvalue = 4f;
	
	public GameObject moveItem;	
	public iTweenPath mPath;

	protected float _percent = 0f;
	
	public float percent { get { return _percent; } }
		
	public float totalpath = 0;			
	public float fullvalue = 0;
	
	public bool isfull = false;
	
	public void Awake()
	{		
		if(mPath == null)
		{
			mPath = GetComponent<iTweenPath>();
		}
		
		if(mPath != null)
		{
			totalpath = 0;
			
			// Sums the segment lengths so that Seek can turn a fraction into a distance. moveItem
			// and at least one node are read here.
			for( int i = 0; i < mPath.nodes.Count - 1; i++)
			{
				Vector3 tos = mPath.nodes[i];
				Vector3 froms = mPath.nodes[i+1];
				
				float program = Vector3.Distance(tos, froms);
				totalpath += program;
			}
			
			moveItem.transform.localPosition = mPath.nodes[0];
		}
	}	
	
	public void UpdatapeedStart()
	{
		isfull = true;
	}
	
	public void UpdataPeedEnd()
	{
		isfull = false;
	}

	public void Seek(float per)
	{
		if(mPath == null || mPath.nodes == null || mPath.nodes.Count <= 0)
			return;
		
		_percent = per;
		
		Vector3 lerp = mPath.nodes[0];
		
		// With segments of 3 and 5 and per 0.5, the distance is 4. The loop passes the first
		// segment and lands 1 unit into the second.
		float EstimatedValue = totalpath * per;
		
		float EstimatedValue1 = EstimatedValue;
		
		// Only exact 0 or 1 matches. Each such call moves fullvalue one frame-scaled step toward
		// 1, so repeated Seek(0) calls push the item toward 4 units left of the first node.
		if(per == 0)
		{
			fullvalue = Mathf.Lerp(fullvalue,1f, 3f * Time.deltaTime);				
			
			lerp = mPath.nodes[0] - new Vector3(4f,0,0) * fullvalue;
				
		}else if(per == 1)
		{	
			fullvalue = Mathf.Lerp(fullvalue,1f, 3f * Time.deltaTime);		
			
			lerp = mPath.nodes[mPath.nodes.Count - 1] + new Vector3(4f,0,0) * fullvalue;
				
		}else{			
			
			// Any in-between fraction drops the overshoot at once.
			fullvalue = 0;
			
			for( int i = 0; i < mPath.nodes.Count - 1; i++)
			{
				Vector3 tos = mPath.nodes[i];
				Vector3 froms = mPath.nodes[i+1];
				
				float program = Vector3.Distance(tos, froms);
				
				if(EstimatedValue1 > program)
				{
					EstimatedValue1 -= program;
				}else{
					lerp = tos + (froms - tos).normalized  * EstimatedValue1;
					break;
				}
			}		
		}	
		
		moveItem.transform.localPosition = lerp;
	}
	
	void Update () {
		if(isfull)
		{
			return;
		}
		
		if(fullvalue != 0)
		{
			// Shrinks the overshoot each frame. A _percent of 0 uses the first node; any other
			// value uses the last node.
			fullvalue = Mathf.Lerp(fullvalue,0, 6f * Time.deltaTime);			
			
			if(_percent == 0)
			{
				moveItem.transform.localPosition = mPath.nodes[0] - new Vector3(4f,0,0) * fullvalue;
			}else{
				moveItem.transform.localPosition = mPath.nodes[mPath.nodes.Count - 1] + new Vector3(4f,0,0) * fullvalue;
			}			
		}
	}
}
