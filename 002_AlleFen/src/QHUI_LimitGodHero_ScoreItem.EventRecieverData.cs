/*
 * Holds an event target: the receiving object, the function name and the message passed.
 */
using UnityEngine;

public class EventRecieverData
{
    public GameObject   reciever;
    public string       function;
    public object       message;

    public EventRecieverData(GameObject go, string strFunc)
    {
        reciever = go;
        function = strFunc;
    }
}
