/*
 * Toggles a backing sprite object on and off and records the state in isOn; while the UI is not
 * yet initialized, start also keeps the object across scene loads.
 */
using UnityEngine;

public class QHUI_BlackBack : UIBase
{
    public GameObject spriteBack;
    public bool isOn = false;

    public override void OnStart()
    {
        if(!isUIInitialized)
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public void On()
    {
        isOn = true;
        if(spriteBack != null)
        {
            spriteBack.SetActive(true);
        }
    }

    public void Off()
    {
        isOn = false;
        if(spriteBack != null)
        {
            spriteBack.SetActive(false);
        }
    }
}
