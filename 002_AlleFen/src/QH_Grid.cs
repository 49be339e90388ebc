/*
 * Lays out this widget's active children in a grid. GetSortList gathers the active children, sorts
 * them by name and can reverse them. RePosition then sets each child's local x and y from the
 * pivot, the column count and the spacing, and always sets z to 0. A layout runs when SetPosition
 * or RePosition is called. It also runs on the next OnUpdate after isNeedSetPosition is set, and
 * OnUpdate clears the flag first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QH_Grid : UIWidget{

	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	public  enum SortPivotType
	{
		TopCenterOrigin,
		TopCenter,
		TopLeft,
		TopRight,
		BottomCenter,
		BottomLeft,
		BottomRight,
		CenterLeft,
		CenterRight,
		Custom,
	}
	
	public enum SortRule
	{
		SortByName = 1,
	}
	
	public  bool isNeedSetPosition = false;
	
	public SortRule sortRule = SortRule.SortByName;
	public SortPivotType pivot = SortPivotType.TopCenter;
	/// <summary>
	/// Items per row, or per vertical column for CenterLeft and CenterRight. Zero or less puts
	/// every item in one line. The Custom case overwrites this field.
	/// </summary>
	public int column = 1;
	public bool sortReverse = false;
	public float  xDistance = 0;
	public float  yDistance = 0;
	public Vector3  offsetPos = new Vector3();


	protected override void OnInit ()
	{
		base.OnInit ();		
	}
	
	protected override void OnUpdate ()
	{
		if( isNeedSetPosition )
		{
			isNeedSetPosition = false;
			SetPosition();
		}
	}

	public void SetPosition()
	{	
		RePosition();
	}
	
	
	public void RePosition()
	{
		List<Transform> list = GetSortList();
		
		float tempX = 0;
		float tempY = 0;
		
		switch(pivot)
		{
		case SortPivotType.TopCenterOrigin:
		{
			// Centres a full row on offsetPos.x even when the last row is shorter: column 3 with
			// xDistance 10 gives tempX -10, so the columns sit at -10, 0 and 10.
			tempX = -((float)(column <=0 ? list.Count:column) * xDistance) * 0.5f + xDistance * 0.5f + offsetPos.x;
			tempY = 0 + offsetPos.y;
			for( int i = 0; i < list.Count; i++ )
			{
				float x = tempX + (column <=0 ? i :  (i % column))  * xDistance ;
				// Rows move down by yDistance for each row index i / column.
				float y = tempY - (column <=0 ? 0 : (i / column))  * yDistance;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.TopCenter:
		{
			tempY = 0 + offsetPos.y;
			for( int i = 0; i < list.Count; i++ )
			{
				int count = 0;
				if( column <= 0)
				{
					count = list.Count;
				}
				else
				{
					// Counts the items in the current row so that each row, a short last row too,
					// is centred on its own. With 5 items, column 3 and xDistance 10, items 3 and
					// 4 get restNum 2 and tempX -5, so they sit at -5 and 5.
					int restNum = list.Count - (i / column ) * column;
					count = Mathf.Min(restNum, column);
				}
				
				tempX = -(float)(count) * xDistance * 0.5f + xDistance * 0.5f + offsetPos.x;
				
				float x = tempX + (column <=0 ? i :   (i % column))  * xDistance;
				float y = tempY - (column <=0 ? 0 : (i / column))  * yDistance;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.TopLeft:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			
			for( int i = 0; i < list.Count; i++ )
			{
				float x = tempX + (column <=0 ? i :   (i % column))  * xDistance ;
				float y = tempY - (column <=0 ? 0 : (i / column))  * yDistance ;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.TopRight:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			
			for( int i = 0; i < list.Count; i++ )
			{
				// Columns advance leftward from offsetPos.x.
				float x = tempX - (column <=0 ? i :   (i % column))  * xDistance ;
				float y = tempY - (column <=0 ? 0 : (i / column))  * yDistance ;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.BottomCenter:
		{
			tempY = 0 + offsetPos.y;
			for( int i = 0; i < list.Count; i++ )
			{
				int count = 0;
				if( column <= 0)
				{
					count = list.Count;
				}
				else
				{
					int restNum = list.Count - (i / column ) * column;
					count = Mathf.Min(restNum, column);
				}
				
				tempX = -(float)(count) * xDistance * 0.5f + xDistance * 0.5f + offsetPos.x;
				
				float x = tempX + (column <=0 ? i :   (i % column))  * xDistance ;
				// Same centring as TopCenter, but rows move upward.
				float y = tempY + (column <=0 ? 0 : (i / column))  * yDistance;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.BottomLeft:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			
			for( int i = 0; i < list.Count; i++ )
			{
				float x = tempX + (column <=0 ? i :   (i % column))  * xDistance;
				float y = tempY + (column <=0 ? 0 : (i / column))  * yDistance;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.BottomRight:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			
			for( int i = 0; i < list.Count; i++ )
			{
				float x = tempX - (column <=0 ? i : (i % column))  * xDistance ;
				float y = tempY + (column <=0 ? 0 : (i / column))  * yDistance ;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.CenterLeft:
		{
			tempX =  0 + offsetPos.x;
			for( int i = 0; i < list.Count; i++ )
			{
				int count = 0;
				if( column <= 0)
				{
					count = list.Count;
				}
				else
				{
					int restNum = list.Count - (i / column ) * column;
					count = Mathf.Min(restNum, column);
				}
				
				// Items fill each vertical column from the top, centred on offsetPos.y, and each
				// new column moves right by xDistance. With 4 items, column 2 and yDistance 10,
				// tempY is 5, so each column holds y 5 and -5.
				tempY = count * yDistance * 0.5f - yDistance * 0.5f + offsetPos.y;
				
				float x = tempX + (column <=0 ? 0 : (i / column))  * xDistance;
				float y = tempY - (column <=0 ? i :   (i % column))  * yDistance ;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.CenterRight:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			
			for( int i = 0; i < list.Count; i++ )
			{
				int count = 0;
				if( column <= 0)
				{
					count = list.Count;
				}
				else
				{
					int restNum = list.Count - (i / column ) * column;
					count = Mathf.Min(restNum, column);
				}
				
				tempY = count * yDistance * 0.5f - yDistance * 0.5f + offsetPos.y;
				
				// Same as CenterLeft, but each new column moves left.
				float x = tempX - (column <=0 ? 0 : (i / column))  * xDistance ;
				float y = tempY - (column <=0 ? i :   (i % column))  * yDistance ;
				list[i].localPosition = new Vector3(x, y, 0);
			}
			break;
		}
		case SortPivotType.Custom:
		{
			tempX = 0 + offsetPos.x;
			tempY = 0 + offsetPos.y;
			// Item 0 sits at offsetPos. After it, odd items step down-left and even items step
			// down-right, measured from 0. With spacing 10, items 1 and 2 land at (-10,-10) and
			// (10,-10), and items 3 and 4 at (-20,-20) and (20,-20). For odd i, index becomes
			// (i+1)/2, and i % index + 1 equals that index.
			int index = 0;
			for( int i = 0; i < list.Count; i++ )
			{
				if(i <= 0)
				{
					column = 1;
				}
				else
				{
					column = 2;				
					if(i % 2 != 0)		
					{
						index++;
						tempX = 0 - (i % index + 1) * xDistance ;
						tempY = 0 - (i % index + 1) * yDistance ;
					}else{
						tempX = 0 + (i / 2) * xDistance ;
						tempY = 0 - (i / 2) * yDistance ;
					}
				}

				float x = tempX;
				float y = tempY;
				list[i].localPosition = new Vector3(x, y, 0);
			}			
			break;
		}
		}	
	}	
	
	protected List<Transform> GetSortList()
	{
		List<Transform> list = new List<Transform>();
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform obj = transform.GetChild(i);
			
			// Only children active in themselves get a slot; hidden children keep their old
			// position.
			if(obj.gameObject.activeSelf)
			{
				list.Add(obj);
			}
		}
		
		switch(sortRule)
		{
		case SortRule.SortByName:
		{
			// string.Compare works character by character, so "Item10" sorts before "Item2".
			list.Sort(CompareByName);
			break;
		}
		}
		
		if( sortReverse )
		{
			list.Reverse();
		}
		return list;
	}
	
	static public int CompareByName (Transform a, Transform b)
	{
		return string.Compare(a.name, b.name);
	}
}
