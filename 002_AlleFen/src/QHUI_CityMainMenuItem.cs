/*
 * Unity component for one city main-menu entry: it exposes an effect object, an icon sprite,
 * protected event data and a flag saying whether the clickable bubble effect should show.
 */
using UnityEngine;

public class QHUI_CityMainMenuItem : MonoBehaviour {

    public GameObject mEffect;
    public UISprite mIcon;

    protected EventRecieverData eventData = null;

    /// <summary>
    /// 是不是需要显示气泡特效
    /// </summary>
    public bool needShowEffect = false;

    void Start() {
    }

    void Update() {
    }

    public void Initialize() {
    }

    /// <summary>
    /// 设置是不是需要显示可点击特效
    /// </summary>
    /// <param name="needShow"></param>
    public void SetNeedShowEffect(bool needShow) {
    }
}
