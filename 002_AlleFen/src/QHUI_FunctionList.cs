/*
 * Builds the function rows only while isUIInitialized is false. It copies copyItem into the grid
 * once for each FunctionOpenList row, ordered by ascending Level, and base.OnStart runs last.
 */
using UnityEngine;
using AlleFen;

/// <summary>
/// The functions of the FunctionOpenList table and the player level each opens at, lowest first;
/// opened from the city main's function preview.
/// </summary>
public class QHUI_FunctionList : UIBase
{
    public UILabel labelTitle;
    public UIGrid grid;
    public GameObject copyItem;

    public override void OnStart()
    {
        if (!isUIInitialized)
        {
            labelTitle.text = LanguageManager.GetValue("FunctionList.Title");
            QHList<QH_Data_FunctionOpenList> functions = new QHList<QH_Data_FunctionOpenList>(TableManager.Instance.TableFunctionOpenList.Datas().Values);
            functions.Sort((a, b) => a.Level.CompareTo(b.Level));
            for (int i = 0; i < functions.Count; i++)
            {
                GameObject item = Instantiate(copyItem) as GameObject;
                // The name is the zero-padded index, so i = 7 gives Function0007.
                item.name = string.Format("Function{0:d4}", i);
                Common.AddChildToGameObject(grid.gameObject, item);
                // The copy is looked up by child name, so copyItem must have SpriteIcon, LabelName
                // and LabelOpenLevel children.
                item.transform.Find("SpriteIcon").GetComponent<UISprite>().spriteName = functions[i].MainIcon;
                item.transform.Find("LabelName").GetComponent<UILabel>().text = LanguageManager.GetValue(functions[i].Name);
                item.transform.Find("LabelOpenLevel").GetComponent<UILabel>().text = string.Format(LanguageManager.GetValue("CommonOpenLv.Txt"), functions[i].Level);
            }
            // Repositions once, after every row has been added.
            grid.Reposition();
        }
        base.OnStart();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.FunctionList);
    }
}
