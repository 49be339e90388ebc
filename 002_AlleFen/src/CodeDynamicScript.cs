using UnityEngine;

/// <summary>
/// The component a prefab carries for a script of the game assembly: when the object wakes it adds
/// that script with its serialized fields, and on Start it calls the script's OnStart.
/// </summary>
public class CodeDynamicScript : MonoBehaviour
{
    public string scriptName;
    public CodeDynamicObject[] objects;
    public CodeDynamicArray[] arrays;

    void Awake()
    {
        CodeDynamicManager.Instance.AddScript(gameObject, scriptName, objects, arrays);
    }

    void Start()
    {
        CodeDynamicManager.Instance.CallInitMethod(gameObject, scriptName);
    }
}
