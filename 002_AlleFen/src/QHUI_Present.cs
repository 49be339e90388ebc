/*
 * A small popup whose close button slides it out to the left and whose go button opens the
 * Activity window sliding in from the left. When activity group 8 is flagged isCheapActivity, the
 * Activity window is switched to tab 8. CloseWindow and RemoveCommpnent destroy the TweenPosition
 * and TweenScale components that these slides leave on this popup.
 */
using System.Linq;

using UnityEngine;

public class QHUI_Present : UIBase {

    public void OnClose()
    {


        //将此界面关闭掉
        OnTween2();
    }
    void OnTween2()
    {

        EventDelegate eventDelegate = new EventDelegate(this, "CloseWindow");
        // The slide-out lasts 0.4 seconds; CloseWindow is called by name when it ends.
        TweenManager.PositionOutLeft(gameObject, 0.4f, eventDelegate);
    }
    void CloseWindow()
    {
        if (gameObject.GetComponent<TweenPosition>())
        {
            Destroy(gameObject.GetComponent<TweenPosition>());
        }
        if (gameObject.GetComponent<TweenScale>())
        {
            Destroy(gameObject.GetComponent<TweenScale>());
        }
        UIManager.Instance.CloseUIWindow(UITYPE.Present);
    }


    public void OnGo()
    {
        if (UIManager.Instance.OpenUIWindow(UITYPE.Activity, SHOW_EFFECT.NONE))
        {
            QHUI_Activity script = UIManager.Instance.GetWindowScript<QHUI_Activity>(UITYPE.Activity);//获取脚本
            // Slides the Activity window from x = -2000 to 0 over 0.4 seconds with ease-in-out.
            TweenPosition tween = UITweener.Begin<TweenPosition>(script.gameObject, 0.4f);            
            tween.from = new Vector3(-2000, 0, 0);
            tween.to = new Vector3(0, 0, 0);
            tween.method = UITweener.Method.EaseInOut;
            tween.PlayForward();
            //组件移除
            EventDelegate eventDelegate = new EventDelegate(this, "RemoveCommpnent");
            // The delegate's argument is this popup's object, so when the slide ends the tweens
            // are stripped from the popup, not from the Activity window.
            eventDelegate.parameters[0] = new EventDelegate.Parameter(gameObject);
            tween.onFinished.Add(eventDelegate);
            //进入页面
            QHUI_Activity activity = UIManager.Instance.GetWindowScript<QHUI_Activity>(UITYPE.Activity);
            // Requires activity group 8 to be loaded, since the dictionary is indexed directly.
            if (DataManager.Instance.data_Activities.activitiesGroups[8].isCheapActivity)
            {
                activity.OnTabBtnClick(8);
            }
        }
    }

    public void RemoveCommpnent(GameObject go)
    {
        if (go != null)
        {
            if (go.GetComponent<TweenPosition>())
            {
                Destroy(go.GetComponent<TweenPosition>());
            }
            if (go.GetComponent<TweenScale>())
            {
                Destroy(go.GetComponent<TweenScale>());
            }
        }
    }
}
