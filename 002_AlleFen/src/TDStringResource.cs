/// <summary>
/// Holds fixed English labels used in analytics calls: the ITEM_* fields name items, the run from
/// DRAW_CARD to MAIL_ITEM names in-game actions and sources, and MISSION_FAIL_CAUSE is a failure
/// cause. The two format strings build level names with string.Format: LEVEL_NAME_FORMAT takes two
/// arguments, so 3 and 2 give "Level3_2", while LEVEL_NAME_FORMAT0 takes one, so 3 gives "Level3".
/// The fields are static readonly rather than const, so they are read at run time and cannot serve
/// as switch case labels.
/// </summary>
public class TDStringResource
{
    public static readonly string ITEM_CARD_BAG = "CardBag";
    public static readonly string ITEM_RUNE_BAG = "RuneBag";
    public static readonly string ITEM_ENERGY = "Energy";
    public static readonly string ITEM_MONEY = "Money";

    public static readonly string DRAW_CARD = "Draw Card";
    public static readonly string DRAW_STAR_CARD = "Draw Star Card";
    public static readonly string STONE_ADJUST = "Stone Adjust";
    public static readonly string FRIEND_PRESENT = "Friend Present";
    public static readonly string PRACTICE = "Practice";
    public static readonly string BUY_FUND = "Fund";
    public static readonly string BLOODY_FIGHT = "Bloody Fight";
    public static readonly string BUY_PVP_TIME = "PVP Time";
    public static readonly string TALENT_CLEAN = "Talent Clean";
    public static readonly string BUY_MYSTERY = "Buy mystery item";
    public static readonly string MYSTERY_REFRESH = "Mystery refresh";
    public static readonly string LIMIT_GIFTSET = "Limit Giftset";
    public static readonly string MONTHCARD = "Month card";
    public static readonly string BONUS_ACCEPT = "Bonus";
    public static readonly string RANDOM_BONUS_ACCEPT = "Random Bonus";
    public static readonly string ACHIEVE_BONUS_ACCEPT = "Achieve Bonus";
    public static readonly string VIP_LEVEL_BONUS_ACCEPT = "Vip Level Bonus";
    public static readonly string ONLINE_BONUS_ACCEPT = "Online Bonus";
    public static readonly string FUND_BONUS_ACCEPT = "Fund Bonus";
    public static readonly string INVITE_INCOME_ACCEPT = "Invite Income";
    public static readonly string NEWER_REWARD = "Newer Reward";
    public static readonly string VIP_GIFTSET = "VIP Giftset";
    public static readonly string PVP_HONOUR_BUY = "Honour Buy";
    public static readonly string MAIL_ITEM = "Mail";

    public static readonly string LEVEL_NAME_FORMAT = "Level{0}_{1}";
    public static readonly string LEVEL_NAME_FORMAT0 = "Level{0}";
    public static readonly string MISSION_FAIL_CAUSE = "Fight Fail";
}
