using UnityEngine;

/// <summary>
/// One serialized array field of a dynamically loaded script: objects when type is GAMEOBJECT,
/// else values as text.
/// </summary>
[System.Serializable]
public class CodeDynamicArray
{
	public string name;
	public CODEDYNAMICOBJECT_TYPE type;
	public GameObject[] gameObjects;
	public string[] values;
}
