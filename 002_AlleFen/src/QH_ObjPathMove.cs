/*
 * Moves moveTarget around a closed path, either the edge of mRect or a circle inside it. Progress
 * is a value in [0,1] that grows by deltaTime / time each frame and wraps. Start first places the
 * target at startPercent. Only local x and y are written, so z is kept.
 */
using UnityEngine;

public class QH_ObjPathMove : MonoBehaviour {

	public enum PATHTYPE
	{
		BLOCK,
		CIRCLE,
	}
	
	public PATHTYPE pathType;
	public GameObject moveTarget;
	public float time = 1f;
	
	/// <summary>
	/// Centre x, y plus full width and height; CIRCLE uses the smaller of width and height as its
	/// radius.
	/// </summary>
	public Rect mRect = new Rect(0f, 0f, 2f, 2f);
	public float mStartPercent = 0;
	
	private float selfPercent;
	public void Start () 
	{
		selfPercent = startPercent;		
		UpdateStartPosition();
	}
	
	public void Update () 
	{
		// time is seconds per lap; a negative time runs the path backward, and the check below 0
		// wraps it.
		selfPercent += 1f / time * Time.deltaTime;
		
		// One subtraction per frame wraps a single lap, e.g. 1.02 becomes 0.02.
		if(selfPercent > 1f)
		{
			selfPercent --;
		}
		
		if(selfPercent < 0f)
		{
			selfPercent ++;
		}
		
		UpdatePosition(selfPercent);
	}

	public float startPercent
	{
		get{return mStartPercent;}
		// The setter clamps to [0,1], but Start reads the field as it is, so a value typed into
		// mStartPercent is not clamped.
		set{mStartPercent = Mathf.Min( Mathf.Max(value, 0),1f );}
	}
	
	public void UpdatePosition(float percent)
	{
		if(moveTarget == null)
		{
			return;
		}
		
		if( pathType == PATHTYPE.BLOCK )
		{
			float x = mRect.x - mRect.width * 0.5f;
			float y = mRect.y + mRect.height * 0.5f;
			// Turns percent into a distance along the rectangle's edge. It starts at the top-left
			// corner and runs over the top, right, bottom and left edges. For a 2x2 rect, percent
			// 0.375 gives 3, which falls on the right edge 1 unit down, at the rect centre's
			// height. A distance of exactly the full edge length matches no branch and keeps the
			// top-left start.
			float tmppercent = (mRect.width + mRect.height) * 2f * percent;
			if(tmppercent < mRect.width)
			{
				float tmpvalue = tmppercent;
				x = mRect.x - mRect.width * 0.5f + tmpvalue;
				y = mRect.y + mRect.height * 0.5f;
			}else if(tmppercent < mRect.width + mRect.height)
			{
				float tmpvalue = tmppercent - mRect.width;
				x = mRect.x + mRect.width * 0.5f;
				y = mRect.y + mRect.height * 0.5f - tmpvalue;
			}
			else if(tmppercent < mRect.width * 2f + mRect.height)
			{
				float tmpvalue = tmppercent - mRect.width - mRect.height;
				x = mRect.x + mRect.width * 0.5f - tmpvalue;
				y = mRect.y - mRect.height * 0.5f;
			}
			else if(tmppercent < (mRect.width + mRect.height) * 2f)
			{
				float tmpvalue = tmppercent - mRect.width - mRect.height - mRect.width;
				x = mRect.x - mRect.width * 0.5f;
				y = mRect.y - mRect.height * 0.5f + tmpvalue;
			}
			
			SetPosition(x, y);
		}
		else if(pathType == PATHTYPE.CIRCLE)
		{
			float x = mRect.x;
			float y = mRect.y;
			float r = mRect.width > mRect.height? mRect.height : mRect.width;
			// Angle 0 is right of the centre, and a rising percent turns counter-clockwise.
			x += (float)(Mathf.Cos(percent * (float)(Mathf.PI * 2))) * r;
			y += (float)(Mathf.Sin(percent * (float)(Mathf.PI * 2))) * r;
			SetPosition(x, y);
		}
	}

	private void SetPosition(float x, float y)
	{
		if(moveTarget == null)
		{
			return;
		}
		Vector3 tmppos = moveTarget.transform.localPosition;
		tmppos.x = x;
		tmppos.y = y;
		moveTarget.transform.localPosition = tmppos;
	}

	public void UpdateStartPosition()
	{
		UpdatePosition(startPercent);
	}
}
