/*
 * Queues lines of floating text and releases them one at a time. Each Update adds the frame time
 * and, every distanceTime seconds, clones toasterCopy, tweens its position over moveTime and fades
 * it out after daleyTime over fadeOutTime; the clone is destroyed when the fade ends. Text comes
 * from item lists, attribute changes or plain strings, and the static Add methods put a pooled
 * toaster under a given panel. Disabling the object empties the queue and destroys clones still on
 * screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AlleFen;

public class QHUI_ToasterManager : UIBase
{
    public GameObject toasterCopy;

    /// <summary>
    /// Time since the last line was released; the Add methods set it to distanceTime when the queue
    /// is empty, so the first line shows on the next frame.
    /// </summary>
    float tickTime = 0;
    public float distanceTime = 0.5f;
    public float moveTime = 1.3f;
    public float daleyTime = 0.9f;
    public float fadeOutTime = 0.4f;

    QHList<string> toasterList = new QHList<string>();
    QHList<GameObject> exsitList = new QHList<GameObject>();

    void OnDisable()
    {
        Clear();
    }

    // Update is called once per frame
    void Update()
    {
        if(toasterList.Count == 0)
            return;

        tickTime += Time.deltaTime;
        if(tickTime >= distanceTime)
        {
            // With distanceTime 0.5 and frames of 0.2 s, a line comes out on the third frame at
            // 0.6, and the extra 0.1 is dropped rather than carried over.
            tickTime = 0;

            GameObject go = GetToasterItem();
            // 去除空行
            while(toasterList[0] == string.Empty)
            {
                toasterList.RemoveAt(0);
                if(toasterList.Count == 0)
                    return;
            }

            go.GetComponent<UILabel>().text = toasterList[0];
            toasterList.RemoveAt(0);
        }
    }

    public static void Add(GameObject parent, List<Int2> list)
    {
        // Takes a toaster from the battle pool; if none is available, nothing is queued.
        GameObject toasterGO = BattlePoolManagerEX.current.GetModel("Game/UI/CommonPrefab/Toaster");
        if(toasterGO == null)
            return;
        Common.AddChildToGameObject(parent, toasterGO);
        Common.SetPanelDepth(parent.transform, parent.GetComponent<UIPanel>().depth);

        QHUI_ToasterManager toaster = toasterGO.GetComponent<QHUI_ToasterManager>();
        // Colours the template label, so every later clone from this manager is green.
        toaster.SetLabelColor(Color.green);
        QHList<Int2> getList = new QHList<Int2>();
        // Copies the list into a QHList and then continues as the other overload does.
        getList.AddRange(list);
        toaster.AddGetItemToster(getList);
    }

    public static void Add(GameObject parent, QHList<Int2> list)
    {
        GameObject toasterGO = BattlePoolManagerEX.current.GetModel("Game/UI/CommonPrefab/Toaster");
        if(toasterGO == null)
            return;
        Common.AddChildToGameObject(parent, toasterGO);
        Common.SetPanelDepth(parent.transform, parent.GetComponent<UIPanel>().depth);
        
        QHUI_ToasterManager toaster = toasterGO.GetComponent<QHUI_ToasterManager>();
        toaster.SetLabelColor(Color.green);
        toaster.AddGetItemToster(list);
    }
    public void AddAttrToster(QHDictionaryEx<HERO_ATTR, float> attrList)
    {
        Toaster_AttrUnit attr = new Toaster_AttrUnit(attrList);
        // Toaster_AttrUnit removes one attribute per GetToasterStr call, so this loop queues one
        // entry per attribute; the entry is empty for values under 1 in magnitude.
        if(toasterList.Count == 0)
        {
            tickTime = distanceTime;
        }
        while(!attr.isEmpty())
        {
            toasterList.Add(attr.GetToasterStr());
        }
    }
    /// <summary>
    /// 添加table表中id和数量都存在的物品
    /// </summary>
    /// <param name="idAndCountList"></param>
    public void AddGetItemToster(QHList<Int2> idAndCountList)
    {
        if(toasterList.Count == 0)
        {
            tickTime = distanceTime;
        }
        for(int i = 0; i < idAndCountList.Count; i++)
        {
            int _id = idAndCountList[i].field1;
            string itemName = LanguageManager.GetValue(new ItemBase(_id).Name);
            // Items whose localized name is empty are left out; e.g. id 5 with count 3 becomes the
            // name followed by two spaces and X3.
            if(itemName == string.Empty)
            {
                continue;
            }
            toasterList.Add(itemName + "  X" + idAndCountList[i].field2.ToString());
        }
    }

    public void SetLabelColor(Color color)
    {
        UILabel label = toasterCopy.GetComponent<UILabel>();
        label.color = color;
    }

    public void AddStringToaster(QHList<string> strList)
    {
        if(toasterList.Count == 0)
        {
            tickTime = distanceTime;
        }

        for(int i = 0; i < strList.Count; i++)
        {
            toasterList.Add(strList[i]);
        }
    }


    public void OnTweenFinish(GameObject obj)
    {
        // Called by each clone's TweenAlpha when its fade ends, with that clone as the parameter.
        if(exsitList.Contains(obj))
            exsitList.Remove(obj);
        if(obj != null)
            Destroy(obj);
    }

    public GameObject GetToasterItem()
    {
        GameObject go = Instantiate(toasterCopy) as GameObject;
        Common.AddChildToGameObject(gameObject, go);
        exsitList.Add(go);
        go.SetActive(true);

        TweenPosition posTween = go.GetComponent<TweenPosition>();
        posTween.duration = moveTime;

        TweenAlpha alphaTween = go.GetComponent<TweenAlpha>();
        alphaTween.delay = daleyTime;
        alphaTween.duration = fadeOutTime;

        EventDelegate eDele = new EventDelegate(this, "OnTweenFinish");
        // The clone is bound as the first parameter, so OnTweenFinish knows which object to
        // destroy.
        eDele.parameters[0] = new EventDelegate.Parameter(go);
        go.GetComponent<TweenAlpha>().onFinished.Add(eDele);

        return go;
    }

    public void Clear()
    {
        toasterList.Clear();
        for(int i = 0; i < exsitList.Count; i++)
        {
            GameObject go = exsitList[i];
            if(go != null)
                Destroy(go);
        }
    }
}
