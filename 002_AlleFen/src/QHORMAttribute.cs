using System;

/// <summary>
/// Names the prefab a window script belongs to.
/// </summary>
[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
public class QHORMAttribute : Attribute
{
	public string prefabName;

	public QHORMAttribute (string prefabName)
	{
		this.prefabName = prefabName;
	}
}
