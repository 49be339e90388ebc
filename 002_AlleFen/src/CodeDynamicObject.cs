using UnityEngine;

/// <summary>
/// One serialized field of a dynamically loaded script: the field name and either the object it
/// references or its value as text.
/// </summary>
[System.Serializable]
public class CodeDynamicObject
{
	public string name;
	public GameObject gameObject;
	public string value;
}
