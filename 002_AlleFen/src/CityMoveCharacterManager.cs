/*
 * Keeps a row of walking hero figures under one shared scaled root. AddData creates a
 * CityMoveObject per hero table entry. Refresh loads each model, lays the figures out
 * characterSpace apart and moves them to x 0. SetTargetPosition sends every figure to the target,
 * offset by its index.
 */
using UnityEngine;
using AlleFen;

public class MoveCharacterData
{
	public QH_Data_HeroBase mTableData;
	public int tableId = -1;
	public string modelResource = string.Empty;
	public float moveSpeed = 1f;

	public MoveCharacterData(int tableId, float moveSpeed)
	{
		this.tableId = tableId;
		mTableData = TableManager.Instance.TableHeroBase.GetElement(tableId);
		modelResource = mTableData.ModelResource;
		this.moveSpeed = moveSpeed;
	}

	/// <summary>
	/// Null table data leaves the defaults: tableId -1 and an empty modelResource.
	/// </summary>
	public MoveCharacterData(QH_Data_HeroBase tabledata, float moveSpeed)
	{
		if (tabledata == null)
		{
			return;
		}

		tableId = tabledata.Id;
		mTableData = tabledata;
		modelResource = mTableData.ModelResource;
		this.moveSpeed = moveSpeed;
	}
}

public class CityCharacterMoveManager
{
	protected GameObject mRoot;
  
	public QHList<CityMoveObject> mCharacterList = new QHList<CityMoveObject>();

	protected float characterSpace = 10f;

	protected Vector3 moveTarget = Vector3.zero;

	private bool mHasTarget;

	public CityCharacterMoveManager()
	{
		mRoot = new GameObject("CityCharacterRoot");
		// Root x scale 0.25 also feeds each figure's speed, through transform.parent.localScale.x
		// in CityMoveObject.SetData.
		mRoot.transform.localScale = new Vector3(0.25f, 0.25f, 0.05f);
		mRoot.transform.position = new Vector3(0f, 2f, -18f);
	}

	public void Clear()
	{
	}

	public void SetTargetPosition(Vector3 position)
	{
		// Only x is compared, because y and z are overwritten from the root below.
		if (mHasTarget && moveTarget.x == position.x)
		{
			return;
		}

		mHasTarget = true;
		moveTarget = position;
		moveTarget.z = mRoot.transform.position.z;
		moveTarget.y = mRoot.transform.position.y;

		for (int i = 0; i < mCharacterList.Count; i++)
		{
			// With a target x of 100 and space 10, figure 0 goes to 80 and figure 1 to 90, and
			// each later figure sits 0.1 further back in z.
			var target = moveTarget + new Vector3(-20f + characterSpace * i, 0f, -0.1f * i);
			mCharacterList[i].MoveTo(target);
		}
	}

	public void AddData(QH_Data_HeroBase tableData, float moveSpeed)
	{
		if (tableData == null)
		{
			return;
		}

		var characterGameObject = new GameObject(string.Format("Characters"));
		Common.AddChildToGameObject(mRoot, characterGameObject);
		var characterObject = characterGameObject.AddComponent<CityMoveObject>();

		GameObject prev = null;
		if (mCharacterList.Count > 0)
		{
			prev = mCharacterList[mCharacterList.Count - 1].gameObject;
		}

		characterObject.SetData(new MoveCharacterData(tableData, moveSpeed));
		mCharacterList.Add(characterObject);
	}

	public void Refresh()
	{
		for (int i = 0; i < mCharacterList.Count; i++)
		{
			mCharacterList[i].Refresh();
			// Local layout is 0, 10, 20 and so on along x. The following call moves the group only
			// if no target is set yet or the last target's x was not 0.
			mCharacterList[i].transform.localPosition = new Vector3(characterSpace * i, 0f, i * 0.1f);
		}

		SetTargetPosition(Vector3.zero);
	}
}
