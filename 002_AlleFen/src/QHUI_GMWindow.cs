/*
 * Runs the GM debug window. Tabs choose a page, and buttons are built from the GM command table,
 * keeping rows whose BaseCommand contains the selected tab (first grid) or the last clicked
 * command's id (second grid). Buttons are pooled: each refresh parks active buttons in a cache
 * queue and reuses them before instantiating new copies. On tab 1 a click sends the command to the
 * server at once, filling in the two parameter labels. On other tabs a click either opens a
 * sub-list or hands the command text to the chat window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AlleFen;

/// <summary>
/// GM窗口脚本
/// </summary>
public class QHUI_GMWindow : UIBase 
{
    //窗口的所有UI物件
    public GameObject copyCommandButton;
    public GameObject copySpecifyCommandButton;
    public GameObject[] tabList;
    public UIGrid commandParent;
    public UIGrid specifyCommandParent;
    public UILabel param1;
    public UILabel param2;

    //窗口使用的物件引用
    protected int selectTab;
    protected int selectCommand;
    /// <summary>
    /// Active and cached queues work as a pair. A refresh deactivates every active button and moves
    /// it to the cache, then draws from the cache first.
    /// </summary>
    protected Queue<QHUI_GMCommandInfo> mActiveCommandList = new Queue<QHUI_GMCommandInfo>();
    protected Queue<QHUI_GMCommandInfo> mCachedCommandList = new Queue<QHUI_GMCommandInfo>();
    protected Queue<QHUI_GMSpecifyCommandInfo> mActiveSpecifyCommandList = new Queue<QHUI_GMSpecifyCommandInfo>();
    protected Queue<QHUI_GMSpecifyCommandInfo> mCachedSpecifyCommandList = new Queue<QHUI_GMSpecifyCommandInfo>();

    //开启窗口时的回调 用于执行第一次UI导入
    public override void OnStart()
    {
        //初始化窗口的信息
        selectTab = 0;
        InitializeTabInfo();

        // Replaces the 0 set above with tab 1, applies the mode 1 layout and builds the first
        // grid.
        OnClickCommandTab(1);

        RefreshAllCommand();

        base.OnStart();
    }

    protected void InitializeTabInfo()
    {
        for (int i = 0; i < tabList.Length; ++i)
        {
            // Tabs send i + 1, so tab ids start at 1; id 1 is the direct-send page.
            tabList[i].GetComponent<QHUI_GMWindowTab>().SetEvent(gameObject, "OnClickCommandTab", i + 1);
        }
    }

    //UI脚本的刷新事件 刷新窗口上所有的指令按钮
    public override void Refresh()
    {
        Common.StartCoroutine(RefreshAllCommand());
    }

    //全部指令UI的刷新
    protected IEnumerator RefreshAllCommand()
    {
        // Waits for the first grid to finish before the second grid is rebuilt.
        yield return Common.StartCoroutine(RefreshCommandButton());

        yield return Common.StartCoroutine(RefreshSpecifyCommandButton());
    }

    //刷新按钮指令（第一页的指令）
    protected IEnumerator RefreshCommandButton()
    {
        //清除现在已经激活的按钮
        foreach (QHUI_GMCommandInfo commandInfo in mActiveCommandList)
        {
            if (commandInfo == null)
                continue;
            commandInfo.gameObject.SetActive(false);

            // The Contains check keeps a button from being queued twice in the cache.
            if (!mCachedCommandList.Contains(commandInfo))
                mCachedCommandList.Enqueue(commandInfo);
        }

        mActiveCommandList.Clear();

        //从Table中按照要显示的一页生成窗口上的指令按钮
        QHDictionary<int, QH_Data_GMCommand> dataList = TableManager.Instance.TableGMCommand.Datas();
        QHUI_GMCommandInfo info = null;
        int count = 0;

        foreach (QH_Data_GMCommand data in dataList.Values)
        {
            // A command appears on every tab listed in its BaseCommand, so one row can show on
            // several pages.
            if (data.BaseCommand.Contains(selectTab))
            {
                if (mCachedCommandList.Count > 0)
                {
                    info = mCachedCommandList.Dequeue();
                    info.gameObject.SetActive(true);
                }
                else
                {
                    GameObject gameObj = Instantiate(copyCommandButton) as GameObject;
                    info = gameObj.GetComponent<QHUI_GMCommandInfo>();
                    Common.AddChildToGameObject(commandParent.gameObject, info.gameObject);

                    //为了让滚动条能拖动指令按钮 为指令按钮增加UIDragScrollView的组件脚本 将其scrollView设置为对应的滚动窗口的组件
                    UIDragScrollView drag = info.gameObject.AddComponent<UIDragScrollView>();
                    // The drag component is added only to new copies; reused buttons already carry
                    // it.
                    drag.scrollView = commandParent.transform.parent.GetComponent<UIScrollView>();
                }

                // Names follow the display order, e.g. the sixth button (count 5) is
                // "Command0005".
                info.gameObject.name = string.Format("Command{0:d4}", count);
                info.SetData(data);
                info.SetEvent(gameObject, "OnClickCommand", data);
                mActiveCommandList.Enqueue(info);
                ++count;
            }
        }

        // Scrolling is switched on only when more than 12 buttons are shown; otherwise the list
        // stays fixed.
        if (count > 12)
            commandParent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        else
            commandParent.transform.parent.GetComponent<UIScrollView>().enabled = false;

        commandParent.Reposition();
        yield break;
    }

    //刷新特殊指令按钮（第二页的指令）
    protected IEnumerator RefreshSpecifyCommandButton()
    {
        //清除现在已经激活的按钮
        foreach (QHUI_GMSpecifyCommandInfo commandInfo in mActiveSpecifyCommandList)
        {
            if (commandInfo == null)
                continue;
            commandInfo.gameObject.SetActive(false);

            if (!mCachedSpecifyCommandList.Contains(commandInfo))
                mCachedSpecifyCommandList.Enqueue(commandInfo);
        }

        mActiveSpecifyCommandList.Clear();

        //从Table中按照要显示的一页生成窗口上的指令按钮
        QHDictionary<int, QH_Data_GMCommand> dataList = TableManager.Instance.TableGMCommand.Datas();
        QHUI_GMSpecifyCommandInfo info = null;

        int count = 0;
        foreach (QH_Data_GMCommand data in dataList.Values)
        {
            // This grid is filtered by selectCommand, the id of the last command clicked on the
            // first grid.
            if (data.BaseCommand.Contains(selectCommand))
            {
                if (mCachedSpecifyCommandList.Count > 0)
                {
                    info = mCachedSpecifyCommandList.Dequeue();
                    info.gameObject.SetActive(true);
                }
                else
                {
                    GameObject gameObj = Instantiate(copySpecifyCommandButton) as GameObject;
                    info = gameObj.GetComponent<QHUI_GMSpecifyCommandInfo>();
                    Common.AddChildToGameObject(specifyCommandParent.gameObject, info.gameObject);

                    //为了让滚动条能拖动指令按钮 为指令按钮增加UIDragScrollView的组件脚本 将其scrollView设置为对应的滚动窗口的组件
                    UIDragScrollView drag = info.gameObject.AddComponent<UIDragScrollView>();
                    drag.scrollView = specifyCommandParent.transform.parent.GetComponent<UIScrollView>();
                }

                info.gameObject.name = string.Format("Command{0:d4}", count);
                info.SetData(data);
                info.SetEvent(gameObject, "OnClickSpecifyCommand", null);
                mActiveSpecifyCommandList.Enqueue(info);
                ++count;
            }
        }

        specifyCommandParent.Reposition();

        // The second grid scrolls only above 4 buttons.
        if (count > 4)
            specifyCommandParent.transform.parent.GetComponent<UIScrollView>().enabled = true;
        else
            specifyCommandParent.transform.parent.GetComponent<UIScrollView>().enabled = false;
        yield break;
    }

    /************** 一下为窗口相关的一些其他事件 **************/
    public void OnClickCommandTab(int tabId)
    {
        selectTab = tabId;
        if (tabId == 1)
            SetWindowMode(1);
        else
            SetWindowMode(2);

        // Only the first grid is rebuilt on a tab change; the second grid keeps its last contents.
        Common.StartCoroutine(RefreshCommandButton());
        commandParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    public void OnClickCommand(QH_Data_GMCommand data)
    {
        selectCommand = data.Id;
        if (selectTab == 1)
        {
            // On tab 1 the first character is a prefix and is dropped before sending. With "#" the
            // string is first formatted with the two parameter texts: "#give {0} {1}" with 10 and
            // 5 sends "give 10 5". CommandStr must hold at least one character for Substring.
            if(data.CommandStr.Substring(0,1) == "#")
            {
                string str = string.Format(data.CommandStr, param1.text, param2.text);
                GGameMsgProcess.Instance.RequestGMCommand(str.Substring(1));
            }
            else
                GGameMsgProcess.Instance.RequestGMCommand(data.CommandStr.Substring(1));
        }
        else
        {
            // On other tabs an empty command string acts as a folder: it reloads the second grid
            // with commands whose BaseCommand contains this command's id.
            if (data.CommandStr == string.Empty)
            {
                specifyCommandParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                Common.StartCoroutine(RefreshSpecifyCommandButton());
                return;
            }

            // The command text is passed to the chat window through shared data before the GM
            // window closes.
            DataManager.Instance.data_gmandchat.currentGMCommand = data.CommandStr;
            UIManager.Instance.OpenUIWindow(UITYPE.CHAT, SHOW_EFFECT.NONE);
            UIManager.Instance.CloseUIWindow(UITYPE.GMWINDOW);
        }
    }

    public void OnClickSpecifyCommand(string strCommand)
    {
        DataManager.Instance.data_gmandchat.currentGMCommand = strCommand;
        UIManager.Instance.OpenUIWindow(UITYPE.CHAT, SHOW_EFFECT.NONE);
        UIManager.Instance.CloseUIWindow(UITYPE.GMWINDOW);
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.GMWINDOW);
    }

    //设置窗口状态的模式
    private void SetWindowMode(int mode)
    {
        // Mode 1 shows 4 buttons per line, hides the second grid and shows the parameter inputs.
        // Mode 2 shows 3 per line, shows the second grid and hides the inputs. Each mode shifts
        // the first panel's clip offset by a different amount.
        UIPanel panel = null;
        switch (mode)
        {
            case 1:
                commandParent.maxPerLine = 4;
                panel = commandParent.transform.parent.GetComponent<UIPanel>();
                panel.clipOffset = new Vector2(130.0f, 0.0f);
                specifyCommandParent.transform.parent.parent.gameObject.SetActive(false);
                param1.transform.parent.gameObject.SetActive(true);
                param2.transform.parent.gameObject.SetActive(true);
                break;
            case 2:
                commandParent.maxPerLine = 3;
                panel = commandParent.transform.parent.GetComponent<UIPanel>();
                panel.clipOffset = new Vector2(-140.0f, 0.0f);
                specifyCommandParent.transform.parent.parent.gameObject.SetActive(true);
                param1.transform.parent.gameObject.SetActive(false);
                param2.transform.parent.gameObject.SetActive(false);
                break;
            default:
                break;
        }
    }
}

/// <summary>
/// Tab button that forwards its message through SendMessage on click. InitializeTabInfo gives each
/// tab its 1-based id as that message.
/// </summary>
public class QHUI_GMWindowTab : UIBase
{
    protected int mID = 0;
    protected EventRecieverData mEventData = new EventRecieverData(null, string.Empty);

    public override void OnStart()
    {

    }

    public void SetEvent(GameObject reciever, string function, object message)
    {
        mEventData.reciever = reciever;
        mEventData.function = function;
        mEventData.message = message;
    }

    public void SetId(int i)
    {
        mID = i;
    }

    public void OnClick()
    {
        if (mEventData.reciever != null && !string.IsNullOrEmpty(mEventData.function))
            mEventData.reciever.SendMessage(mEventData.function, mEventData.message);
    }
}
