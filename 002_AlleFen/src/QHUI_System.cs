using UnityEngine;

/// <summary>
/// Start and Update are empty; this component does no work.
/// </summary>
public class QHUI_System : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
