/*
 * Builds the record list each time the window starts: each stored record gets a row, taken from
 * the grid's existing rows or the item template. Its name, result and time are filled through
 * child names and its play button is wired; then unused rows are hidden and the grid laid out.
 */
using System.Collections.Generic;
using UnityEngine;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The player's arena fights, as attacker or defender, with the opponent, the outcome for the
/// player and the time; a fight's play button asks the game server for its script to play it back.
/// </summary>
public class QHUI_PvpRecord : UIBase
{
    public UILabel labelTitle;
    public QH_Grid grid;
    public GameObject item;

    public override void OnStart()
    {
        labelTitle.text = LanguageManager.GetValue("Pvp.Record_Title");
        string me = DataManager.Instance.data_player.id;
        AlleFen.QHDictionary<string, Sm_Pvp_Record> records = DataManager.Instance.data_Pvp.pvpInfo.records;
        List<GameObject> rows = Common.GetCanUseItemList(grid.gameObject);
        for (int i = 0; i < records.keyList.Count; i++)
        {
            Sm_Pvp_Record record = records[records.keyList[i]];
            // True when the player was the attacker; the row then names the defender, otherwise
            // the attacker.
            bool attacked = RuntimeCommon.GetStringByBuffer(record.plunderInfo.id) == me;
            GameObject row = Common.GetNewItemObj<Transform>(rows, grid.gameObject, item).gameObject;
            row.name = string.Format("Item{0:D4}", i);
            row.transform.Find("LabelName").GetComponent<UILabel>().text = RuntimeCommon.GetStringByBuffer(attacked ? record.bePlunderInfo.name : record.plunderInfo.name);
            // A row reads as a win when battleRes equals attacked, e.g. as defender (attacked
            // false), a false battleRes is a win.
            row.transform.Find("LabelResult").GetComponent<UILabel>().text = LanguageManager.GetValue(record.battleRes == attacked ? "Pvp.Record_Win" : "Pvp.Record_Lose");
            row.transform.Find("LabelTime").GetComponent<UILabel>().text = RuntimeCommon.GetStringByBuffer(record.time);
            // record is declared inside the loop, so each button's handler keeps its own record's
            // id.
            UIEventListener.Get(row.transform.Find("ButtonPlay").gameObject).onClick = go => QHUICtr_Pvp.Request(Cm_Pvp.Action.BATTLE_PLAY_BACK, record.recordId);
        }
        Common.UnActiveUnuseItem(rows);
        grid.SetPosition();
        base.OnStart();
    }

    public void OnClickClose()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.PVPRECORD);
    }
}
