/*
 * Tracks the on/off state of four client features (month card, VIP, package, recharge) as reported
 * by the server. The constructor starts all four as open. SetData overwrites the entries named in
 * a Sm_FuncionSwitch message, and isFunctionOpen reads them.
 */
using AlleFen;
using soldaNia.mProject.gameServer.protos;

public class SData_FunctionSwitch
{
    /// <summary>功能开关状态列表</summary>
    protected QHDictionary<functionSwitchType, bool> functionStatueList = new QHDictionary<functionSwitchType, bool>();


    public SData_FunctionSwitch()
    {
        functionStatueList.Add(functionSwitchType.MonthCard, true);
        functionStatueList.Add(functionSwitchType.VIP, true);
        functionStatueList.Add(functionSwitchType.Package, true);
        functionStatueList.Add(functionSwitchType.Recharge, true);
    }

    #region 功能开关
    /// <summary>功能开关</summary>
    public void SetData(Sm_FuncionSwitch info)
    {
        for (int i = 0; i < info.funcionStatus.Count; i++)
        {
            Sm_FuncionStatus data = info.funcionStatus[i];

            if (data.funcionName == Sm_FuncionStatus.FuncionName.CHARGE)
            {//充值开关
                // Any status other than Open counts as closed. Function names outside these four
                // are ignored. Features absent from a message keep their previous state.
                functionStatueList[functionSwitchType.Recharge] = (data.status == Sm_FuncionStatus.Status.Open);
            }
            else if (data.funcionName == Sm_FuncionStatus.FuncionName.MONTH_CARD)
            {//月卡开关
                functionStatueList[functionSwitchType.MonthCard] = (data.status == Sm_FuncionStatus.Status.Open);
            }
            else if (data.funcionName == Sm_FuncionStatus.FuncionName.VIP)
            {//VIP开关
                functionStatueList[functionSwitchType.VIP] = (data.status == Sm_FuncionStatus.Status.Open);
            }
            else if (data.funcionName == Sm_FuncionStatus.FuncionName.PRESENT)
            {//礼包开关
                functionStatueList[functionSwitchType.Package] = (data.status == Sm_FuncionStatus.Status.Open);
            }
        }
    }

    /// <summary>获取指定功能的开关状态</summary>
    public bool isFunctionOpen(functionSwitchType type)
    {
        // A type with no entry is reported as open, the same default the constructor gives the
        // four known types.
        if (functionStatueList.ContainsKey(type))
        {
            return functionStatueList[type];
        }
        else
        {
            return true;
        }
    }
    #endregion
}
