/*
 * Keeps one lazily created instance. The first access also parses the stored last-change day into
 * an int, using "0" when nothing is stored; Convert.ToInt32 throws if the stored text is not
 * numeric.
 */
using AlleFen;
using System;

public class ResetDataAtServerDayChanged
{
    private static int lastChangeDay;

    private static ResetDataAtServerDayChanged _instance = null;

    public static ResetDataAtServerDayChanged Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ResetDataAtServerDayChanged();
                lastChangeDay = Convert.ToInt32(PlayerPrefManager.GetStringValue(PlayerPrefManager.LAST_CHANGE_DAY, "0"));
            }
            return _instance;
        }
    }

    public void ResetData(DateTime serverDateTime)
    {
    }

    private void ResetSData_Pve()
    {
    }
}
