/*
 * Result slot on the pool screen that shows either one picked hero or one picked fragment, with
 * the other child hidden. Each SetData overload fills its child, hides the other one, and pops the
 * child in with a 0.2-second scale tween; when the tween finishes, RemoveTween strips it. Clicking
 * the shown child removes that object from DataSelectHeros.AllObjs, tells the pool to recount, and
 * shrinks the child out; RemoveTween1 then hides both children. OnItemClassClick opens the
 * PoolHero window on its fragment tab, tied to this slot's pool. While isAnimat is true, all three
 * click handlers do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 选中结果的
/// </summary>
public class QHUI_HeroItemPlug : UIBase
{
    public GameObject heroItem;
    public QHUI_Pool pool;
    public GameObject fragItem;
    private ItemBase itemBase;
    private SData_Hero hero;
    private GameObject itemObj;
    private GameObject heroObj;
    public bool isAnimat = false;

    public override void OnStart()
    {
        ReSet();
    }
    public void ReSet()
    {
        SetHeroActive(false);
        SetFragActive(false);
    }
    public void SetData(SData_Hero hero)
    {
        this.hero = hero;
        QHUI_HeroHead bag = heroItem.GetComponent<QHUI_HeroHead>();
        bag.SetData(hero);
        // Clicks on the head are sent back to OnHeroClick on this object.
        bag.SetEvent(this.gameObject, "OnHeroClick", bag.gameObject);
        heroObj = bag.gameObject;
        SetHeroActive(true);
        SetFragActive(false);

        TweenScale tween = UITweener.Begin<TweenScale>(bag.gameObject, 0.2f);
        tween.from = Vector3.zero;
        tween.to = Vector3.one;
        tween.method = UITweener.Method.EaseInOut;
        EventDelegate finish2 = new EventDelegate(this, "RemoveTween");
        // RemoveTween takes one GameObject, so the delegate's only parameter is bound to the child
        // whose tweens are stripped.
        finish2.parameters[0] = new EventDelegate.Parameter(bag.gameObject);
        // Begin can reuse a tween left on the child, so old finish callbacks are cleared before
        // this one is added.
        tween.onFinished.Clear();
        tween.onFinished.Add(finish2);
    }

    public void SetData(ItemBase item)
    {
        itemBase = item;
        QHUI_Item frag = fragItem.GetComponent<QHUI_Item>();
        itemObj = frag.gameObject;
        frag.SetData(item);
        frag.SetEvent(this.gameObject, "OnItemClick", frag.gameObject);
        SetFragActive(true);
        SetHeroActive(false);

        TweenScale tween = UITweener.Begin<TweenScale>(frag.gameObject, 0.2f);
        tween.from = Vector3.zero;
        tween.to = Vector3.one;
        tween.method = UITweener.Method.EaseInOut;
        EventDelegate finish2 = new EventDelegate(this, "RemoveTween");
        finish2.parameters[0] = new EventDelegate.Parameter(frag.gameObject);
        tween.onFinished.Clear();
        tween.onFinished.Add(finish2);
    }
    public void SetHeroActive(bool togle)
    {
        heroItem.gameObject.SetActive(togle);
    }

    public void SetFragActive(bool togle)
    {
        fragItem.gameObject.SetActive(togle);
    }
    public void OnItemClassClick()
    {
        if (isAnimat)
        {
            return;
        }
        // The window is set up only if it actually opened.
        if (UIManager.Instance.OpenUIWindow(UITYPE.PoolHero, SHOW_EFFECT.NONE))
        {
            QHUI_HeroSelect select = UIManager.Instance.GetWindowScript<QHUI_HeroSelect>(UITYPE.PoolHero);
            select.Setdata(pool);
            select.OnFragmentClick();
        }

    }

    public void OnItemClick()
    {
        if (isAnimat)
        {
            return;
        }

        // Removes the first matching entry. If nothing matches, the list is unchanged but the slot
        // still shrinks away.
        DataSelectHeros.AllObjs.Remove(itemBase);
        // Runs after the removal, so the pool is told once the list is already shorter.
        pool.SetCurResCount();

        TweenScale tween = UITweener.Begin<TweenScale>(itemObj, 0.2f);
        tween.from = Vector3.one;
        tween.to = Vector3.zero;
        tween.method = UITweener.Method.EaseInOut;
        // RemoveTween1 is used here instead of RemoveTween, so the slot also becomes empty once
        // the shrink ends.
        EventDelegate finish2 = new EventDelegate(this, "RemoveTween1");
        finish2.parameters[0] = new EventDelegate.Parameter(itemObj);
        tween.onFinished.Clear();
        tween.onFinished.Add(finish2);

    }
    public void OnHeroClick()
    {
        if (isAnimat)
        {
            return;
        }
        DataSelectHeros.AllObjs.Remove(hero);
        pool.SetCurResCount();
        TweenScale tween = UITweener.Begin<TweenScale>(heroObj, 0.2f);
        tween.from = Vector3.one;
        tween.to = Vector3.zero;
        tween.method = UITweener.Method.EaseInOut;
        EventDelegate finish2 = new EventDelegate(this, "RemoveTween1");
        finish2.parameters[0] = new EventDelegate.Parameter(heroObj);
        tween.onFinished.Clear();
        tween.onFinished.Add(finish2);
    }

    /// <summary>
    /// Destroys every UITweener on obj, leaving the child at the scale the tween ended on.
    /// </summary>
    void RemoveTween(GameObject obj)
    {
        UITweener[] tween = obj.GetComponents<UITweener>();
        if (tween != null)
        {
            for (int i = 0; i < tween.Length; i++)
            {
                Destroy(tween[i]);
            }
        }
    }
    /// <summary>
    /// After the shrink, the child stays at zero scale. The next SetData tween starts from zero in
    /// any case.
    /// </summary>
    void RemoveTween1(GameObject obj)
    {
        UITweener[] tween = obj.GetComponents<UITweener>();
        if (tween != null)
        {
            for (int i = 0; i < tween.Length; i++)
            {
                Destroy(tween[i]);
            }
        }
        SetHeroActive(false);
        SetFragActive(false);
    }
}
