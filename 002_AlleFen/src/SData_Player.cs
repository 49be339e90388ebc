using System;
using AlleFen;
using soldaNia.mProject.gameServer.protos;

/// <summary>
/// The player's own record (id, name, level, VIP) from the game server's player message.
/// </summary>
public class SData_Player
{
    public bool isInitialize = false;

    public string id = string.Empty;
    public int TemporaryId;
    public string name = string.Empty;
    public int headId;
    public int level;
    public long exp;
    public int vipLevel;
    public int vipTotalExp;
    public CountryType mCountry = CountryType.WEI;
    public DateTime createTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);

    /// <summary>
    /// Only the fields the message carries are taken; the others keep their last value.
    /// </summary>
    public void SetData(Sm_Player data)
    {
        if (data.id != null) id = RuntimeCommon.GetStringByBuffer(data.id);
        TemporaryId = data.simleId;
        if (data.name != null) name = RuntimeCommon.GetStringByBuffer(data.name);
        headId = data.iconId;
        level = data.level;
        exp = data.exp;
        vipLevel = data.vipLevel;
        vipTotalExp = data.vipTotalExp;
        if (data.country != null)
        {
            CountryType country;
            if (Enum.TryParse(RuntimeCommon.GetStringByBuffer(data.country), true, out country))
            {
                mCountry = country;
            }
        }
        if (data.createAt != null)
        {
            string createAt = RuntimeCommon.GetStringByBuffer(data.createAt);
            long millis;
            DateTime time;
            if (long.TryParse(createAt, out millis))
            {
                createTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddMilliseconds(millis);
            }
            else if (DateTime.TryParse(createAt, out time))
            {
                createTime = time;
            }
        }
        isInitialize = true;
    }

    /// <summary>
    /// Share of the way from this level to the next, 0..1: the experience table's row of a level
    /// holds the experience that level needs (as the player's info shows it, exp/need).
    /// </summary>
    public float getExpPercent()
    {
        QH_Data_PlayerExp need = TableManager.Instance.TablePlayerExp.GetElement(level);
        if (need == null || need.Exp <= 0)
        {
            return 1f;
        }
        float percent = (float)exp / need.Exp;
        return percent > 1f ? 1f : (percent < 0f ? 0f : percent);
    }
}
