/*
 * Destroys its GameObject once a delay set by Initialize has passed in scaled frame time, calling
 * mDele with param just before. With isDestroyInHide set, it is also destroyed as soon as it is
 * disabled. Before Initialize is called, Update does nothing.
 */
using UnityEngine;

public class AutoDestroyObject : MonoBehaviour {
    public delegate void destroyEvent(object arg);
    protected float delay = 0f;
    protected bool isInitialized = false;
    public destroyEvent mDele;
    public object param;
    public bool isDestroyInHide;

    public void Initialize(float delay)
    {
        this.delay = delay;
        isInitialized = true;
    }

    public void Initialize(float delay, bool isDInHide)
    {
        this.delay = delay;
        this.isDestroyInHide = isDInHide;
        isInitialized = true;
    }

	// Use this for initialization
	void Start () {
	
	}

    void OnDisable() {
        if(isDestroyInHide){
            Object.Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (!isInitialized)
        {
            return;
        }

	    // A delay of zero or less destroys the object on the first Update after Initialize.
	    if (delay > 0)
        {
            delay -= Time.deltaTime;
        }
        else
        {
            if (mDele != null)
            {
                mDele(param);
            }
            Object.Destroy(this.gameObject);
        }
	}
}
