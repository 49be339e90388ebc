/*
 * MonoBehaviour whose Start and Update are both empty.
 */
using UnityEngine;

public class PlayObjectBase : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
