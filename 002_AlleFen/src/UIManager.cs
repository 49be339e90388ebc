/*
 * Keeps a registry of UI window descriptors keyed by UITYPE, loads the shared UI root, and opens,
 * closes, layers and tears down windows on top of it. The constructor, run once through the lazy
 * Instance property, registers every window's priority, resource id, preload and keep-alive flags
 * and optional currency-bar list, then builds the per-scene preload table. Initialize must finish
 * before any open or close call does anything, since both return false until isInitialized is set.
 * Each open or close updates the ordered mUIProcess stack and then calls SortUI, which recomputes
 * panel depths, the black backdrop, the main-screen visibility and the blurred background from
 * that stack. The currency bar on the system-operation overlay is fed from the topmost window that
 * declares a resource list.
 */
using UnityEngine;
using System.Collections;
using System;
using AlleFen;

public class UIManager
{
    #region CONSTRUCTOR

    /// <summary>
    /// Registers each window type exactly once. The named arguments pick the overload: calls with
    /// only the five core flags pass a null resource list, calls that add isShowFuzzyBack alone
    /// also pass null, and calls that add resourceList alone pass false for the blur flag. The four
    /// field overrides at the end index mUIDataList directly, which relies on those types having
    /// been registered above. The preload table is built last.
    /// </summary>
    public UIManager()
    {
        // SYSTEM priority windows never set the black backdrop or hide the main screen in SortUI,
        // because only FUNCTION priority entries are checked there. canStayInBack true means
        // CloseUIWindow only deactivates this object instead of destroying it.
        RegisterUIWindow(
            type: UITYPE.SYSTEM_OPERATION,
            priority: UI_PRIORITY.SYSTEM,
            resId: ResourceID.UI_SYSTEM_OPERATION,
            needPreload: false,
            canStayInBack: true
        );

        // MAIN priority, like SYSTEM, is ignored by the backdrop and hide-main logic in SortUI, so
        // opening this window leaves those states to whatever FUNCTION window is topmost.
        RegisterUIWindow(
            type: UITYPE.QHSDK,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_QHSDK,
            needPreload: false,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.REGISTER,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_REGISTER,
            needPreload: false,
            canStayInBack: false
        );

        // The backdrop object is created directly by Initialize and driven through mBlackBack, not
        // through OpenUIWindow, so it normally never appears in mUIProcess.
        RegisterUIWindow(
            type: UITYPE.BLACKBACK,
            priority: UI_PRIORITY.SYSTEM,
            resId: ResourceID.UI_BLACKBACK,
            needPreload: false,
            canStayInBack: true
        );

        RegisterUIWindow(
            type: UITYPE.NOTICE,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_NOTICE,
            needPreload: false,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.LOGIN,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_LOGIN,
            needPreload: false,
            canStayInBack: false
        );

        // An empty list, unlike null, counts as a declared resource list: when this window is the
        // topmost entry with a list, SetResourceList passes it on and the currency bar gets no
        // entries, instead of falling through to a window further down.
        RegisterUIWindow(
            type: UITYPE.CITYMAIN,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_CITY_MAIN,
            needPreload: false,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>()
            );

        // Shares CITYMAIN's handling in SortUI: both are hidden or shown together from the same
        // isHide flag and both are pinned to depth -10000.
        RegisterUIWindow(
            type: UITYPE.CountryBattle_Main,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_CountryBattleMain,
            needPreload: false,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>()
            );

        // needPreload is false here, so although this type heads every battle list in
        // RegisterPreloadList, PreLoad skips it and it is loaded on its first real open.
        RegisterUIWindow(
            type: UITYPE.BATTLE_MAIN_EX,
            priority: UI_PRIORITY.MAIN,
            resId: ResourceID.UI_BATTLE_MAIN_EX,
            needPreload: false,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>()
            );
        RegisterUIWindow(
            type: UITYPE.STORY,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_STORY,
            needPreload: false,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.TIP,
            priority: UI_PRIORITY.SYSTEM,
            resId: ResourceID.UI_TIP,
            needPreload: false,
            canStayInBack: true
        );

        // needPreload and canStayInBack are both true, which is the pair PreLoad requires; the
        // window is opened and closed once per battle-scene preload so its object stays loaded and
        // hidden.
        RegisterUIWindow(
            type: UITYPE.BATTLE_PAUSE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BATTLE_PAUSE,
            needPreload: true,
            canStayInBack: true
            );

        // Supplying isShowFuzzyBack and resourceList selects the seven-argument overload. With
        // isShowFuzzyBack set, any open instance of this window anywhere in mUIProcess turns on
        // the blurred background in SortUI. canStayInBack false means closing destroys the object,
        // so PreLoad skips it even though needPreload is true.
        RegisterUIWindow(
            type: UITYPE.HEROTEAM,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROTEAM,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.ADDORCREATELEAGUE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_AddOrCreateLeague,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.MYLEAGUE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MyLeague,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.Activity,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Activity,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.BLACKSMITH,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BlackSmith,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        // Only resourceList is added, so the six-argument list overload runs and isShowFuzzyBack
        // is passed as false.
        RegisterUIWindow(
            type: UITYPE.BUILDINGRESOURCE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ResouceBuilding,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.BUILDSTOREHOUSE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_StoreHouse,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.CountryBattleTeam_Edit,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleEdit,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.Discount,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Discount,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.FirstCharge,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_FirstCharge,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.HEROOFROAD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROOFROAD,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.LifeLong,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LifeLong,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.Luck,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Luck,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.MAINBAG,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MainBag,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.MARKET,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MARKET,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.MISSION_COMMON,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MISSION_COMMON,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.MissionOfferReward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MissionOfferReard,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.NewBarracks,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_NewBarracks,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.NewBarracksDetail,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_NewBarracksDetail,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.NewCityHall,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_NewCityHall,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.NewCityHallAward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_NewCityHallAward,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.OnLineAward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OnLineAward,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerUp,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Pvp_OfficerUp,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.VIP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_VIP,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.VipBag,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_VipBag,
            needPreload: true,
            canStayInBack: false
        );

        RegisterUIWindow(
            type: UITYPE.HEROTEAMALL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROTEAMALL,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.BUILDING_CONSTRUCT,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BUILDING_CONSTRUCT,
            needPreload: true,
            canStayInBack: true
        );

        // needPreload false and canStayInBack false: it is loaded from resources on each open and
        // destroyed on each close, with its dependent asset released.
        RegisterUIWindow(
            type: UITYPE.BUILDINGLEVELUP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BuildingLevelUp,
            needPreload: false,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        // Blurred background plus an empty resource list: when it is the topmost window with a
        // list, the currency bar is cleared.
        RegisterUIWindow(
            type: UITYPE.CHAT,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CHAT,
            needPreload: true,
            canStayInBack: true,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>()
        );

        RegisterUIWindow(
            type: UITYPE.GMWINDOW,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_GMWindow,
            needPreload: false,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.HEROPANEL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROPANEL,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.ITEMPANEL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ITEMPANEL,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.ITEMINFO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ItemInfo,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ITEMSALE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ItemSale,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MAINBAGFULL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MainBagFull,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.MAINBAG_EX,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MainBag_EX,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.BLACKSMITHBAG,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BlacksmithBag,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.BLACKSMITHFURNACE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BlacksmithFurnace,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.BLACKSMITHFURNACEITEM,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BlacksmithFurnaceItem,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.EQUIPREINFORCE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_EquipReinforce,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.EQUIPWASH,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_EquipWash,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.RISESTAR,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_RiseStar,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MERGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Merge,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MAIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MAIN,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITY,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ACTIVITY,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.MISSION_REWARDS,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MISSION_REWARDS,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MISSION_DAILY,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MISSION_DAILY,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        // Lists may hold more than the two usual currencies; SetResourceList forwards the whole
        // list of the topmost window that has one.
        RegisterUIWindow(
            type: UITYPE.MISSION_ACTIVITY,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MISSION_ACTIVITY,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.EXPLOIT }
            );

        RegisterUIWindow(
            type: UITYPE.HEROINFO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROINFO,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.HEROEQUIPCHANGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROEQUIPCHANGE,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.SKILLINFO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SKILLINFO,
            needPreload: true,
            canStayInBack: false
            );

        // Only isShowFuzzyBack is given, so the boolean overload runs and forwards a null resource
        // list; with null, SetResourceList keeps searching lower windows for a list.
        RegisterUIWindow(
            type: UITYPE.PVE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE,
            needPreload: true,
            canStayInBack: true,
            isShowFuzzyBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVE_STAGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_STAGE,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.STAMINA }
            );

        // The empty initializer produces a non-null, empty list, which has the same currency-bar
        // effect as the bare constructor used for CITYMAIN.
        RegisterUIWindow(
            type: UITYPE.PVE_SELECTHERO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_SELECTHERO,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { }
            );

        RegisterUIWindow(
            type: UITYPE.PVE_CHAPTER_REWARDS,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_CHAPTER_REWARDS,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVE_MOPUPREWARDS,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_MOPUPREWARDS,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PVE_BATTLEWIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_BATTLEWIN,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVE_BATTLELOSE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_BATTLELOSE,
            needPreload: true,
            canStayInBack: true
        );

        RegisterUIWindow(
            type: UITYPE.PVE_BOSSBATTLEWIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVE_BOSSBATTLEWIN,
            needPreload: true,
            canStayInBack: true
        );

        RegisterUIWindow(
            type: UITYPE.TAVERN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TAVERN,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.TAVERNINFO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TAVERNINFO,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.TAVERNGAIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TAVERNGAIN,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ENERGY_BUY,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ENERGY_BUY,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MAIL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MAIL,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.TEXTMAIL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TEXTMAIL,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ATTACHMENTMAIL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ATTACHMENTMAIL,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PLAYERUPGRADE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PLAYERUPGRADE,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.OUTPUTGUIDE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OUTPUTGUIDE,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.NEWPLAYERGUIDE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_NEWPLAYERGUIDE,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVP,
            needPreload: true,
            canStayInBack: true,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.PVPPOINT }
            );

        RegisterUIWindow(
            type: UITYPE.PVPATTACK,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVPATTACK,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVPRECORD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVPRECORD,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.PVPSHOP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVPSHOP,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PVPFORMATION,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVPFORMATION,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITYTOWER,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ACTIVITYTOWER,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.STAMINA }
        );

        RegisterUIWindow(
            type: UITYPE.TAVERNGETHERO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TAVERNGETHERO,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>()
            );

        RegisterUIWindow(
            type: UITYPE.ITEMUSE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ITEMUSE,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.TRIALTOWER,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TrialTower,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.TRIALPOINT }
            );

        RegisterUIWindow(
            type: UITYPE.TRIALTOWER_REWARD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TrialTower_Reward,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.TRIALTOWER_ATTACK,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TrialTower_Attack,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.TRIALTOWERSHOP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TrialTowerShop,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PLAYERINFO,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PlayerInfo,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CHANGENAME,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ChangeName,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CHANGEHEAD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ChangeHead,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CHATBLACKLIST,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ChatBlackList,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.SIGNIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SignIn,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true
            );

        RegisterUIWindow(
            type: UITYPE.FRAGMENTFORGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_FragmentForge,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.HEROUPGRADE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HeroUpGrade,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.HEROUPGRADE_RULE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HeroUpGradeRule,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.EXCHANGE_PACKEGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ExchangePackege,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITYPOSTWAR,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ActivityPostWar,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITYSTATEWEL,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ActivityStateWel,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.STAMINA, RESOURCE_TYPE.LEAGUECONTRIBUTE }
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITYWORSHIP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ActivityWorship,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.LEAGUEMANAGE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LeagueManage,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LEAGUELOG,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LeagueLog,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LeagueBossReward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LeagueBoss_Reward,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ACTIVITYLEAGUEBOSS,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ACTIVITYLEAGUEBOSS,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.WORSHIP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_WORSHIP,
            needPreload: true,
            canStayInBack: true,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.Worship,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Worship,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.COUNTERWAR,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_COUNTERWAR,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.PvpRank,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVPRANK,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LeagueBossBattleHarmRanking,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LeaguebossRanking,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattle,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattle,
            needPreload: true,
            canStayInBack: false ,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY,RESOURCE_TYPE.COUNTRYBATTLE}
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleTeam,
           priority: UI_PRIORITY.FUNCTION,
           resId: ResourceID.UI_CountryBattleTeam,
           needPreload: true,
           canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.COUNTRYBATTLE }
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattle_Shop,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleShop,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.COUNTRYBATTLE }
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattle_Fight,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleFight,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleTeam_Option,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleOption,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleList,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleList,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleCreate,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleCreate,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.DartAndRetreat,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_DartOrRetreat,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleJoin,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleJoin,
            needPreload: true,
            canStayInBack: false,
            isShowFuzzyBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleDeclare,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleDeclare,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleClose,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleClose,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.RestrainRule,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_RestrainRule,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleResult,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleResult,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.COUNTRYBATTLE_POST,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattlePost,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY,RESOURCE_TYPE.POSTPOINT }
            );

        RegisterUIWindow(
            type: UITYPE.COUNTRYBATTLE_POSTRULE,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattlePostRule,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.AutoFightEnd,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_AutoFightEnd,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MainBagGetItem,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MainBagGetItem,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.MainPower,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MainPower,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.BindAccount,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_BINDACCOUNT,
            needPreload: false,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleHelp,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleHelp,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryBattleHistory,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryBattleHistory,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.DailyIncome,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_DailyIncome,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.CommonRule,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CommonRule,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.SelectArea,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SelectArea,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.SelectCountry,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SelectCountry,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.FindTreasure,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_FindTreasure,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.GrabFragment,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_GrabFragment,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.OnceGrabResult,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OnceGrabResult,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.TenGrabResult,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_TenGrabResult,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LeagueContribute,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LeagueContribute,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.HEROOFROADTYPE1,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROOFROADTYPE1,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.HEROOFROADTYPE2,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_HEROOFROADTYPE2,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.POSTSHOP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PostShop,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LIEUTENANTLIST,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LieutenantList,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LIEUTENANT,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LieutenantInfo,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MysteriousCave,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MysteriousCave,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MysteriousCaveRank,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MysteriousCaveRank,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.MysteriousCavePreviewBox,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MysteriousCavePreviewBox,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LIEUTENANTLEVELUP,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LieutenantLevelUp,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.FandQ,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_FandQ,
            needPreload: true,
            canStayInBack: false);

        RegisterUIWindow(
            type: UITYPE.FunctionList,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_FunctionList,
            needPreload: true,
            canStayInBack: false);

        RegisterUIWindow(
            type: UITYPE.LimitGodHero,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LimitGodHero,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.LimitGodHeroGain,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LimitGodHero_Gain,
            needPreload: true,
            canStayInBack: false);
        RegisterUIWindow(
            type: UITYPE.LimitGodHeroTotalsGain,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LimitGodHero_TotalsGain,
            needPreload: true,
            canStayInBack: false);

        RegisterUIWindow(
            type: UITYPE.PvpNew,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpNew,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PvpOfficer,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpOfficer,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY, RESOURCE_TYPE.PVPPOINT }
            );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerTetail,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVP_OfficerDetails,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerRank,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PVP_OfficerRank,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerShop,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpOfficerShop,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerMatch,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpOfficerMatch,
            needPreload: true,
            canStayInBack: false
            );
        RegisterUIWindow(
            type: UITYPE.PvpOfficerVS,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpOfficerVS,
            needPreload: true,
            canStayInBack: false
           );

        RegisterUIWindow(
            type: UITYPE.PvpOfficerReward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PvpOfficerReward,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.MISSIONRANDOMREWARD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_MissionRandomReward,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type:UITYPE.OFFICERINFLUENCE,
            priority: UI_PRIORITY.FUNCTION,
            resId:ResourceID.UI_OfficerInfluence,
            needPreload:true,
            canStayInBack:true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.OFFICERINFLUENCEGAIN,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OfficerInfluenceGain,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.OFFICERINFLUENCERANK,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OfficerInfluenceRank,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.OFFICERRANKREWARD,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_OfficerRankReward,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
            );

        RegisterUIWindow(
            type: UITYPE.LifeLongRewards,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LifeLongRewards,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.LifeLongShakeRewards,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LifeLongShakeRewards,
            needPreload: true,
            canStayInBack: true
            );

        RegisterUIWindow(
            type: UITYPE.SanguoRank,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SanguoRank,
            needPreload: true,
            canStayInBack: true
        );

        RegisterUIWindow(
            type: UITYPE.SanguoRankeReward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_SanguoRankeReward,
            needPreload: true,
            canStayInBack: true
        );

        RegisterUIWindow(
            type: UITYPE.ACTIVITY2015,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Acitvity2015,
            needPreload: true,
            canStayInBack: true,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MONEY, RESOURCE_TYPE.VIPMONEY }
        );

        RegisterUIWindow(
            type: UITYPE.Present,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Present,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
           type: UITYPE.PresentNotification,
           priority: UI_PRIORITY.FUNCTION,
           resId: ResourceID.UI_PresentNotification,
           needPreload: true,
           canStayInBack: false,
           resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.JIANGHUN_POINT }
           );

        RegisterUIWindow(
            type: UITYPE.PoolHero,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PoolHero,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ItemUsePool,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ItemUsePool,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.PoolRefresh,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PoolRefresh,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.JIANGHUN_POINT }
            );
        RegisterUIWindow(
            type: UITYPE.PoolFront,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_PoolFront,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ALTAR,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_Altar,
            needPreload: true,
            canStayInBack: false,
            resourceList: new QHList<RESOURCE_TYPE>() { RESOURCE_TYPE.MAGIC_STONE }
            );

        RegisterUIWindow(
            type: UITYPE.CountryWar,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryWar,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.ForageShop,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_ForageShop,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.LangYanExplain,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_LangYanExplain,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryReward,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryReward,
            needPreload: true,
            canStayInBack: false
            );

        RegisterUIWindow(
            type: UITYPE.CountryWarBattle,
            priority: UI_PRIORITY.FUNCTION,
            resId: ResourceID.UI_CountryWarBattle,
            needPreload: true,
            canStayInBack: false
            );

        // These overrides change how SortUI treats the window when it is the topmost entry with a
        // loaded object. For CountryBattleTeam_Option, isShowBack becomes false, so the backdrop
        // is switched off while it is on top.
        mUIDataList[UITYPE.CountryBattleTeam_Option].needBlackBack = false;
        // DartAndRetreat takes the path that reads hideMain directly: with needBlackBack false and
        // hideMainWithBlackBack false, SortUI sets isShowBack false and isHide true, so no
        // backdrop is shown but CITYMAIN and CountryBattle_Main are deactivated while it is on
        // top.
        mUIDataList[UITYPE.DartAndRetreat].needBlackBack = false;
        mUIDataList[UITYPE.DartAndRetreat].hideMainWithBlackBack = false;
        mUIDataList[UITYPE.DartAndRetreat].hideMain = true;

        // Runs after every window is registered, so each type named in the preload lists already
        // has a UIData entry for PreLoad to read.
        RegisterPreloadList();
    }

    #endregion CONSTRUCTOR

    #region SINGLETON
    /// <summary>
    /// Created on first access to Instance; LogOut does not reset it, so the registry and stack
    /// persist across logins.
    /// </summary>
    protected static UIManager _instance = null;
    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIManager();
            }
            return _instance;
        }
    }
    #endregion SINGLETON

    #region PRELOAD
    /// <summary>
    /// Builds, for each scene type, the windows PreLoad should try to warm up. Clearing first lets
    /// this run again without hitting duplicate keys. Inclusion here is only a request: PreLoad
    /// still filters each entry on needPreload, canStayInBack and current open state.
    /// </summary>
    public void RegisterPreloadList()
    {
        mPreloadList.Clear();

        QHList<UITYPE> propertyCheck = new QHList<UITYPE>();
        propertyCheck.Add(UITYPE.CITYMAIN);
        propertyCheck.Add(UITYPE.PVE);
        propertyCheck.Add(UITYPE.PVE_STAGE);
        propertyCheck.Add(UITYPE.PVE_CHAPTER_REWARDS);
        propertyCheck.Add(UITYPE.PVE_SELECTHERO);
        propertyCheck.Add(UITYPE.HEROTEAM);
        propertyCheck.Add(UITYPE.HEROEQUIPCHANGE);
        // With the flags set in the constructor, PreLoad actually warms PVE, PVE_STAGE,
        // PVE_CHAPTER_REWARDS and PVE_SELECTHERO for this scene. CITYMAIN has needPreload false,
        // and HEROTEAM and HEROEQUIPCHANGE have canStayInBack false, so those three are skipped.
        mPreloadList.Add(SCENETYPE.MAINCITY, propertyCheck);

        QHList<UITYPE> BattlePreload = new QHList<UITYPE>();
        BattlePreload.Add(UITYPE.BATTLE_MAIN_EX);
        BattlePreload.Add(UITYPE.BATTLE_PAUSE);
        BattlePreload.Add(UITYPE.PVE_BATTLEWIN);
        BattlePreload.Add(UITYPE.PVE_BATTLELOSE);
        // BATTLE_MAIN_EX is skipped by PreLoad because its needPreload is false; BATTLE_PAUSE,
        // PVE_BATTLEWIN and PVE_BATTLELOSE qualify and are warmed.
        mPreloadList.Add(SCENETYPE.BATTLE_WAR, BattlePreload);

        QHList<UITYPE> FuBenPreload = new QHList<UITYPE>();
        FuBenPreload.Add(UITYPE.BATTLE_MAIN_EX);
        FuBenPreload.Add(UITYPE.BATTLE_PAUSE);
        FuBenPreload.Add(UITYPE.PVE_BATTLEWIN);
        FuBenPreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.BATTLE,FuBenPreload);

        QHList<UITYPE> BossPreload = new QHList<UITYPE>();
        BossPreload.Add(UITYPE.BATTLE_MAIN_EX);
        BossPreload.Add(UITYPE.BATTLE_PAUSE);
        BossPreload.Add(UITYPE.PVE_BOSSBATTLEWIN);
        BossPreload.Add(UITYPE.PVE_BATTLELOSE);
        // Differs from the other battle lists only in using PVE_BOSSBATTLEWIN, which is also
        // registered with needPreload and canStayInBack true, in place of PVE_BATTLEWIN.
        mPreloadList.Add(SCENETYPE.LEAGUEBOSS, BossPreload);

        QHList<UITYPE> PVPPreload = new QHList<UITYPE>();
        PVPPreload.Add(UITYPE.BATTLE_MAIN_EX);
        PVPPreload.Add(UITYPE.BATTLE_PAUSE);
        PVPPreload.Add(UITYPE.PVE_BATTLEWIN);
        PVPPreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.BATTLE_PVP, PVPPreload);

        QHList<UITYPE> HeroRoadPreload = new QHList<UITYPE>();
        HeroRoadPreload.Add(UITYPE.BATTLE_MAIN_EX);
        HeroRoadPreload.Add(UITYPE.BATTLE_PAUSE);
        HeroRoadPreload.Add(UITYPE.PVE_BATTLEWIN);
        HeroRoadPreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.HERO_ROAD, HeroRoadPreload);

        QHList<UITYPE> TowerPreload = new QHList<UITYPE>();
        TowerPreload.Add(UITYPE.BATTLE_MAIN_EX);
        TowerPreload.Add(UITYPE.BATTLE_PAUSE);
        TowerPreload.Add(UITYPE.PVE_BATTLEWIN);
        TowerPreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.TOWER, TowerPreload);

        QHList<UITYPE> MysteriousCavePreload = new QHList<UITYPE>();
        MysteriousCavePreload.Add(UITYPE.BATTLE_MAIN_EX);
        MysteriousCavePreload.Add(UITYPE.BATTLE_PAUSE);
        MysteriousCavePreload.Add(UITYPE.PVE_BATTLEWIN);
        MysteriousCavePreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.MYSTERIOUSCAVE, MysteriousCavePreload);

        QHList<UITYPE> TutorialPreload = new QHList<UITYPE>();
        TutorialPreload.Add(UITYPE.BATTLE_MAIN_EX);
        TutorialPreload.Add(UITYPE.BATTLE_PAUSE);
        TutorialPreload.Add(UITYPE.PVE_BATTLEWIN);
        TutorialPreload.Add(UITYPE.PVE_BATTLELOSE);
        mPreloadList.Add(SCENETYPE.TUTORIAL, TutorialPreload);

        QHList<UITYPE> PostWarPreload = new QHList<UITYPE>();
        PostWarPreload.Add(UITYPE.PVE_BATTLEWIN);
        PostWarPreload.Add(UITYPE.PVE_BATTLELOSE);
        // Only the two result windows are listed for this scene; both qualify for warming.
        mPreloadList.Add(SCENETYPE.POST_WAR, PostWarPreload);
    }
    #endregion PRELOAD

    /// <summary>
    /// The trailing null selects the resource-list overload, since null cannot convert to bool; the
    /// window then declares no currency-bar list of its own.
    /// </summary>
    public void RegisterUIWindow(UITYPE type, UI_PRIORITY priority, ResourceID resId, bool needPreload, bool canStayInBack)
    {
        RegisterUIWindow(type, priority, resId, needPreload, canStayInBack, null);
    }

    public void RegisterUIWindow(UITYPE type, UI_PRIORITY priority, ResourceID resId, bool needPreload, bool canStayInBack, bool isShowFuzzyBack)
    {
        RegisterUIWindow(type, priority, resId, needPreload, canStayInBack, isShowFuzzyBack, null);
    }

    public void RegisterUIWindow(UITYPE type, UI_PRIORITY priority, ResourceID resId, bool needPreload, bool canStayInBack, QHList<RESOURCE_TYPE> resourceList)
    {
        RegisterUIWindow(type, priority, resId, needPreload, canStayInBack, false, resourceList);
    }

    /// <summary>
    /// All overloads end here. A type that is already registered is logged and ignored, so the
    /// first registration's settings win. The UIData is only a descriptor: no object is loaded
    /// until OpenUIWindow or Initialize assigns one.
    /// </summary>
    public void RegisterUIWindow(UITYPE type, UI_PRIORITY priority, ResourceID resId, bool needPreload, bool canStayInBack, bool isShowFuzzyBack, QHList<RESOURCE_TYPE> resourceList)
    {
        if (mUIDataList.ContainsKey(type))
        {
            LogManager.Instance.LogError("UIManager.mUIDataList is already contain UITYPE = {0}!", type.ToString());
            return;
        }

        UIData temp = new UIData(
            uiType: type,
            priority: priority,
            resID: resId,
            needPreLoad: needPreload,
            canStayInBack: canStayInBack,
            isShowFuzzy: isShowFuzzyBack,
            resourceList: resourceList
        );

        mUIDataList.Add(type, temp);
    }

    #region PUBLIC
    /// <summary>
    /// Runs entirely on the first step because its only yield is the final yield break. It records
    /// the scene camera and its current far clip plane for SortUI to restore, and finds the
    /// background camera only in the main city. It then warms each eligible listed window by
    /// opening it in preload mode and closing it again. Because OpenUIWindow returns false before
    /// Initialize completes, nothing is warmed before then.
    /// </summary>
    public IEnumerator PreLoad(SCENETYPE scenetype)
    {
        this.sceneMainCamera = Camera.main;
        if (Camera.main != null)
        {
            sceneMainCameraDefaultFar = Camera.main.farClipPlane;
        }

        // backGroundCamera is only assigned in the main city, and no other scene clears it, so a
        // reference found there stays set when other scenes preload.
        if (scenetype == SCENETYPE.MAINCITY)
        {
            GameObject go = GameObject.Find("BattleBackCamera");
            if (go != null)
            {
                backGroundCamera = go.camera;
            }
        }

        if (mPreloadList.ContainsKey(scenetype))
        {
            QHList<UITYPE> preloadList = mPreloadList[scenetype];
            for (int i = 0; i < preloadList.Count; i++)
            {
                // Every type in the preload lists is registered in the constructor, so this lookup
                // does not return null for them. The && chain short-circuits: OpenUIWindow is only
                // attempted after the flag and IsOpen checks pass, and its false result leaves
                // nothing to close.
                UIData temp = GetUIData(preloadList[i]);
                // 确认可以预加载
                if (temp.needPreLoad == true && temp.canStayInBack == true && IsOpen(temp.uiType) == false && OpenUIWindow(temp.uiType, true, SHOW_EFFECT.NONE) == true)
                {
                    //打开后关闭 相当于预加载资源
                    CloseUIWindow(temp.uiType, true);
                }
            }
        }
        yield break;
    }

    /// <summary>
    /// Must complete before any open or close call, because those calls check isInitialized. The
    /// two flags stop a second concurrent or repeated run. It loads the UI root, the black backdrop
    /// and the system-operation overlay in that order, and sets isInitialized only after all three
    /// succeed; the later failures log and stop without setting it.
    /// </summary>
    public IEnumerator Initialize()
    {
        if (this.isInitialized == true || this.isInitializing == true)
        {
            LogManager.Instance.Log("UIManager already initialized. isInitialized: " + isInitialized + ", isInitializing: " + isInitializing);
            yield break;
        }

        isInitializing = true;

        // 主UI插件
        CoroutineParam mainparam = new CoroutineParam();
        // The resource coroutine hands its result back through mainparam.param; the as-cast gives
        // null when nothing or a non-GameObject comes back, which the check below treats as fatal.
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(ResourceID.UIROOT, mainparam, true);
        this.mainUIRootObj = mainparam.param as GameObject;
        if (mainUIRootObj == null)
        {
            LogManager.Instance.LogError("MainUIRoot is Null");
            isInitializing = false;
            // Unlike the later failures, which only log and stop, a missing root throws after
            // clearing isInitializing, so a later Initialize call can try again.
            throw new Exception("MainUIRoot is Null");
        }
        mainUIRootObj.name = "QH UI Root";
        // Keeps the root, and every window parented under its camera, alive across scene loads;
        // LogOut is what destroys it.
        GameObject.DontDestroyOnLoad(mainUIRootObj);
        mainUIRootObj.transform.position = new Vector3(10000f, 10000f, 0);

        this.mainUIRoot = mainUIRootObj.GetComponent<UIRoot>();
        // The UI camera must sit on the root's first child. Every window object is later parented
        // to this camera's GameObject through AddUIObject or Common.AddChildToGameObject.
        this.mainUICamera = mainUIRootObj.transform.GetChild(0).GetComponent<UICamera>();
        if (mainUICamera == null)
        {
            LogManager.Instance.LogError("mainUICamera is Null");
            isInitializing = false;
            yield break;
        }
        this.mainCamera = mainUICamera.gameObject.GetComponent<Camera>();

        // 多点操作 关闭
        mainUICamera.allowMultiTouch = false;

        //预加载背景
        UIData blackBackData = mUIDataList[UITYPE.BLACKBACK];
        // The backdrop is created here rather than through OpenUIWindow, so it never enters
        // mUIProcess and SortUI controls it only through On, Off and its panel depth.
        blackBackData.effect = SHOW_EFFECT.NONE;
        CoroutineParam bbparam = new CoroutineParam();
        bbparam.param2 = 1;
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(blackBackData.resID, bbparam, true);

        GameObject obj = bbparam.param as GameObject;
        if (obj != null)
        {
            // Storing the object in the BLACKBACK UIData entry is what lets GetWindowScript fetch
            // its script through the registry on the next lines.
            blackBackData.SetObject(obj);
            ShowUIObject(blackBackData.uiObject);
            Common.AddChildToGameObject(mainUICamera.gameObject, blackBackData.uiObject);
        }
        else
        {
            LogManager.Instance.LogError("uitype = {0} 's Resource is Null", UITYPE.BLACKBACK);
            yield break;
        }
        mBlackBack = GetWindowScript<QHUI_BlackBack>(UITYPE.BLACKBACK);
        if (mBlackBack != null)
        {
            // Starts switched off at depth 100; SortUI later moves it to just under the topmost
            // FUNCTION window whenever it is switched on.
            Common.SetPanelDepth(mBlackBack.transform, 100);
            mBlackBack.Off();
        }


        CoroutineParam sysparam = new CoroutineParam();
        sysparam.param2 = 1;
        // The overlay is instantiated directly and kept in mSystemOperation; it is not stored into
        // the SYSTEM_OPERATION UIData entry, so that entry's uiObject stays empty unless the type
        // is opened through OpenUIWindow.
        yield return ResourceManager.Instance.InstantiateGameObjectFromResource(ResourceID.UI_SYSTEM_OPERATION, sysparam, true);
        GameObject obj2 = sysparam.param as GameObject;

        if (obj2 != null)
        {
            ShowUIObject(obj2);
            this.mSystemOperation = obj2.GetComponent<QHUI_SystemOperation>();
            Common.AddChildToGameObject(mainUICamera.gameObject, obj2);

            // The overlay's own preload coroutine is awaited before its depth is set. 10100
            // matches the depth SortUI assigns to SYSTEM_OPERATION, above PLAYERUPGRADE at 9300
            // and every stacked window at (index + 1) * 100.
            yield return Common.StartDontDestroyCoroutine(mSystemOperation.PreLoad());
            mSystemOperation.SetDepth(10100);
        }
        else
        {
            LogManager.Instance.LogError("uitype = {0} 's Resource is Null", UITYPE.SYSTEM_OPERATION);
            yield break;
        }

        isInitialized = true;
        isInitializing = false;
    }

    /// <summary>
    /// Turns the AudioListener on the UI camera's object on or off; it quietly does nothing before
    /// Initialize has found the camera or when that object has no listener.
    /// </summary>
    public void AudioListenerEnable(bool enable)
    {
        if (mainUICamera == null)
        {
            return;
        }

        AudioListener mainAudioListener = mainUICamera.GetComponent<AudioListener>();
        if (mainAudioListener == null)
        {
            return;
        }

        mainAudioListener.enabled = enable;
    }

    public Camera GetUICamera()
    {
        return mainCamera;
    }

    /// <summary>
    /// Any exception from the lookup or the script fetch, such as an unregistered type, is logged
    /// with the type and turned into default(T), which is null because T is a UIBase class.
    /// </summary>
    public T GetWindowScript<T>(UITYPE uitype) where T : UIBase
    {
        try
        {
            return mUIDataList[uitype].GetUIScript<T>();
        }
        catch (Exception e)
        {
            LogManager.Instance.LogError("{1} UITYPE = {0}!", uitype.ToString(), e.Message);
            return default(T);
        }
    }

    public bool OpenUIWindow(UITYPE type, SHOW_EFFECT effect = SHOW_EFFECT.NONE)
    {
        return OpenUIWindow(type, false, effect);
    }

    /// <summary>
    /// Refuses when not initialized, when the type is unknown, or when its UIData reports it open.
    /// Otherwise the type is moved to the end of mUIProcess, making it the topmost entry, before
    /// its object is shown or loaded. A failed load rolls that stack change back and returns false.
    /// On success, layering and the currency bar are refreshed, and an open notification is sent
    /// unless this is a preload or the city main screen.
    /// </summary>
    public bool OpenUIWindow(UITYPE type, bool isPreload, SHOW_EFFECT effect)
    {
        if (this.isInitialized == false)
        {
            return false;
        }
        UIData temp = GetUIData(type);
        if (temp == null || temp.IsOpen() == true)
        {
            return false;
        }
        // Removing before adding keeps each type at most once in the stack and places a reopened
        // type on top instead of leaving it at its old position.
        if (this.mUIProcess.Contains(type) == true)
        {
            this.mUIProcess.Remove(type);
        }
        this.mUIProcess.Add(type);
        // A non-null reference here means a kept-alive window that was hidden on close, or a
        // preloaded one. Objects destroyed with DestroyImmediate compare equal to null under
        // Unity's object equality, so destroyed windows take the load path below.
        if (temp.uiObject != null)
        {
            ShowUIObject(temp.uiObject);
            UIBase baseObj = temp.uiObject.GetComponent<UIBase>();
            // In Unity, GetComponentsInChildren also returns components on the root object itself,
            // so the root UIBase is usually already in bases; the Contains checks stop it from
            // being added, and its OnStart from running, twice in this loop.
            UIBase[] bases = temp.uiObject.GetComponentsInChildren<UIBase>();

            QHList<UIBase> objs = new QHList<UIBase>();

            if (bases != null)
                for (int i = 0; i < bases.Length; i++)
                {
                    if (!objs.Contains(bases[i]))
                        objs.Add(bases[i]);
                }
            if (baseObj != null && !objs.Contains(baseObj))
                objs.Add(baseObj);

            //调用其第一级 或 同级别 组件的 OnStart方法
            for (int i = 0; i < objs.Count; i++)
            {
                if (objs[i] != null)
                    objs[i].OnStart();
            }
            // SendMessage only reaches OnStart methods on components of the root object, not on
            // children, and DontRequireReceiver keeps it from logging when none exists.
            temp.uiObject.SendMessage("OnStart", SendMessageOptions.DontRequireReceiver);

        }
        else
        {
            // Loads the window synchronously. A fresh object goes through no OnStart loop here; it
            // is only stored in the UIData and parented under the UI camera.
            GameObject uiobj = LoadWindowResource(temp);
            if (uiobj != null)
            {
                temp.SetObject(uiobj);
                AddUIObject(uiobj);
            }
            else
            {
                LogManager.Instance.LogError("UIObject is not exist in ResourceFolder ResourceID = {0}", temp.resID);
                if (this.mUIProcess.Contains(type) == true)
                {
                    this.mUIProcess.Remove(type);
                }
                return false;
            }
        }
        // Temporary: SortUI on the next line reassigns the depth of every window in mUIProcess,
        // this one included.
        Common.SetPanelDepth(temp.uiObject.transform, 400);

        this.SortUI(isPreload);

        // Uses the newly opened window's own list, null or not, rather than searching down the
        // stack as SetResourceList does after a close.
        this.mSystemOperation.mResourceList.SetData(temp.resourceList);

        if (isPreload == false && temp.uiType != UITYPE.CITYMAIN)
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnOpenUIWindow, temp.uiType);
        return true;
    }

    protected GameObject LoadWindowResource(UIData data)
    {
        UnityEngine.Object go = ResourceManager.Instance.InstantiateObjectFromResource(data.resID, typeof(GameObject));
        if (go == null)
        {
            return null;
        }
        return go as GameObject;
    }

    public bool CloseUIWindow(UITYPE type)
    {
        return CloseUIWindow(type, false);
    }

    /// <summary>
    /// Only acts on a type currently in mUIProcess, so closing a window that was never opened
    /// returns false. Keep-alive windows are only deactivated. Others are destroyed immediately and
    /// their resource dependency is released by path, so the next open reloads them. Afterwards the
    /// stack, layering and currency bar are refreshed, and a close notification is sent unless this
    /// is a preload.
    /// </summary>
    public bool CloseUIWindow(UITYPE type, bool isPreload)
    {
        if (this.isInitialized == false)
        {
            return false;
        }
        UIData temp = GetUIData(type);
        if (temp == null || this.mUIProcess.Contains(type) == false)
        {
            return false;
        }
        if (temp.uiObject != null)
        {
            if (temp.canStayInBack == true)
            {
                HideUIObject(temp.uiObject);
            }
            else
            {
                //销毁使用　DestroyImmediate
                UnityEngine.Object.DestroyImmediate(temp.uiObject);
                // The path comes from the window's resource id, the same id used to load it, so
                // the matching dependency entry is released.
                string path = ResourceDefine.GetResourceNameByID(temp.resID);
                DependentManager.Instance.RemoveDependentAsset(path);
            }
        }
        // The Contains check above already guaranteed membership, so this always removes the type
        // here.
        if (this.mUIProcess.Contains(type) == true)
        {
            this.mUIProcess.Remove(type);
        }
        SortUI(isPreload);

        SetResourceList();

        if (isPreload == false)
            NotifyManager.instance.OnTrigger(NOTIYFY_TYPE.OnCloseUIWindow, type);
        return true;
    }

    private void ShowUIObject(GameObject go)
    {
        go.SetActive(true);
    }

    private void HideUIObject(GameObject go)
    {
        go.SetActive(false);
    }

    /// <summary>
    /// Recomputes every piece of layering from mUIProcess, where the last entry is the topmost. The
    /// first pass walks from the top and only lets the first entry with a loaded object decide the
    /// backdrop and main-screen hiding; that entry must also have FUNCTION priority. A FUNCTION
    /// window shown beneath a MAIN or SYSTEM window on top has no effect. The blurred background is
    /// on if any loaded entry asks for it. The isPreload argument is accepted but not read in this
    /// body.
    /// </summary>
    public bool SortUI(bool isPreload)
    {
        bool isMax = true;
        bool isShowBack = false;
        bool isHide = false;
        bool isShowFuzzyBack = false;
        for (int i = this.mUIProcess.Count - 1; i >= 0; i--)
        {
            UIData temp = GetUIData(this.mUIProcess[i]);
            if (temp != null && temp.uiObject != null)
            {

                if (temp.priority == UI_PRIORITY.FUNCTION)
                {
                    if (isMax == true)
                    {
                        isShowBack = temp.needBlackBack;

                        // When hideMainWithBlackBack is set, the main screen hides exactly when
                        // the backdrop shows; otherwise hideMain decides on its own, which is how
                        // DartAndRetreat hides the main screen without a backdrop.
                        if (temp.hideMainWithBlackBack)
                            isHide = isShowBack;
                        else
                            isHide = temp.hideMain;
                    }
                }
                if (temp.isShowFuzzyBack)
                {
                    isShowFuzzyBack = true;
                }
                // Set after the first entry with a loaded object, whatever its priority, so only
                // that topmost entry can set isShowBack and isHide.
                isMax = false;
            }
        }

        if (isShowBack)
            mBlackBack.On();
        else
            mBlackBack.Off();

        // The two main screens are toggled from isHide alone, independent of whether they are
        // currently in mUIProcess.
        UIData td = GetUIData(UITYPE.CITYMAIN);

        if (td != null && td.uiObject != null)
        {
            if (isHide == true)
                HideUIObject(td.uiObject);
            else
                ShowUIObject(td.uiObject);
        }

        td = GetUIData(UITYPE.CountryBattle_Main);

        if (td != null && td.uiObject != null)
        {
            if (isHide == true)
                HideUIObject(td.uiObject);
            else
                ShowUIObject(td.uiObject);
        }


        // yy ends as the depth of the highest-indexed open FUNCTION window in the general band.
        // For a stack of CITYMAIN, HEROTEAM and MAINBAG, CITYMAIN gets -10000, HEROTEAM (index 1)
        // gets 200 and MAINBAG (index 2) gets 300, so yy is 300 and lastFuncionUI is MAINBAG.
        int yy = 0;
        lastFuncionUI = UITYPE.NONE;
        for (int i = 0; i < this.mUIProcess.Count; i++)
        {
            UIData td2 = GetUIData(this.mUIProcess[i]);
            if (td2.uiObject == null)
                continue;
            // Base screens are pinned far below every stacked window, so they stay underneath no
            // matter where they sit in mUIProcess.
            if (td2.uiType == UITYPE.CITYMAIN
                || td2.uiType == UITYPE.BATTLE_MAIN_EX
                || td2.uiType == UITYPE.CountryBattle_Main
                )
                Common.SetPanelDepth(td2.uiObject.transform, -10000);
            else if (td2.uiType == UITYPE.PLAYERUPGRADE)
                Common.SetPanelDepth(td2.uiObject.transform, 9300);
            else if (td2.uiType == UITYPE.SYSTEM_OPERATION)
                Common.SetPanelDepth(td2.uiObject.transform, 10100);
            else
            {
                // Depths step by 100 per stack index, leaving a gap of 100 between neighbours for
                // the backdrop to fit into.
                Common.SetPanelDepth(td2.uiObject.transform, (i + 1) * 100);
                if (td2.priority == UI_PRIORITY.FUNCTION && td2.IsOpen())
                {
                    // Because i only increases, this comparison always succeeds for a qualifying
                    // window, so the last open FUNCTION window in stack order is the one recorded.
                    if (yy < (i + 1) * 100)
                    {
                        yy = ((i + 1) * 100);

                        lastFuncionUI = td2.uiType;
                    }


                }
            }
        }

        // Continuing the example, yy of 300 puts the backdrop at 250: above HEROTEAM at 200 and
        // just under MAINBAG, so only the top window appears undimmed. With no qualifying window,
        // yy stays 0 and the depth becomes -50.
        if (mBlackBack.isOn)
            Common.SetPanelDepth(mBlackBack.transform, yy - 50);

        // The blur and the background camera are switched in opposite directions. In both branches
        // the scene camera's far clip plane is set back to the value PreLoad captured, or 1000 if
        // PreLoad never ran.
        if (isShowFuzzyBack)
        {
            this.mSystemOperation.mFuzzyBack.Show();
            if (this.sceneMainCamera != null)
            {
                this.sceneMainCamera.farClipPlane = this.sceneMainCameraDefaultFar;
            }
            if (this.backGroundCamera != null)
            {
                this.backGroundCamera.gameObject.SetActive(false);
            }
        }
        else
        {
            this.mSystemOperation.mFuzzyBack.Hide();
            if (this.sceneMainCamera != null)
            {
                this.sceneMainCamera.farClipPlane = this.sceneMainCameraDefaultFar;
            }
            if (this.backGroundCamera != null)
            {
                this.backGroundCamera.gameObject.SetActive(true);
            }
        }
        return true;
    }

    /// <summary>
    /// Reports the object's own active flag. It gives false when the window was never loaded or its
    /// object has been destroyed, and it does not consult mUIProcess.
    /// </summary>
    public bool IsOpen(UITYPE type)
    {
        UIData temp = GetUIData(type);

        if (temp == null || temp.uiObject == null)
        {
            return false;
        }
        return temp.uiObject.activeSelf;
    }

    /// <summary>
    /// True as soon as any stacked entry is something other than CITYMAIN, BATTLE_MAIN_EX,
    /// BLACKBACK or SYSTEM_OPERATION; entries whose type is unregistered are skipped.
    /// </summary>
    public bool IsOpenUIWindow()
    {
        for (int i = 0; i < mUIProcess.Count; i++)
        {
            UIData td2 = GetUIData(this.mUIProcess[i]);
            if (td2 == null)
                continue;
            if (td2.uiType == UITYPE.CITYMAIN
                || td2.uiType == UITYPE.BATTLE_MAIN_EX
                || td2.uiType == UITYPE.BLACKBACK
                || td2.uiType == UITYPE.SYSTEM_OPERATION)
                continue;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks the stack from the top and forwards the first non-null list it finds, stopping there.
    /// With a stack of CITYMAIN (empty list), HEROTEAM (MONEY, VIPMONEY) and STORY (null), STORY is
    /// passed over and HEROTEAM's two currencies are shown. When no entry has a list, an empty list
    /// is sent.
    /// </summary>
    private void SetResourceList()
    {
        for (int i = this.mUIProcess.Count - 1; i >= 0; i--)
        {
            UIData temp = GetUIData(this.mUIProcess[i]);
            if (temp == null)
                continue;
            if (temp.resourceList != null)
            {
                this.mSystemOperation.mResourceList.SetData(temp.resourceList);
                return;
            }
        }
        mSystemOperation.mResourceList.SetData(new QHList<RESOURCE_TYPE>());
    }

    protected void ClearRoot()
    {

    }

    /// <summary>
    /// Destroys the stored object whatever canStayInBack says, and whether or not the window is in
    /// the stack. It then refreshes layering in preload mode, sends no close notification, and
    /// leaves the currency bar as it was. The UIData entry stays registered, so a later open
    /// reloads from resources.
    /// </summary>
    public bool CloseUIWindowAndDestroy(UITYPE type)
    {
        if (isInitialized == false)
        {
            return false;
        }
        UIData temp = GetUIData(type);
        if (temp == null)
        {
            return false;
        }
        UnityEngine.Object.DestroyImmediate(temp.uiObject);

        if (this.mUIProcess.Contains(type) == true)
        {
            this.mUIProcess.Remove(type);
        }
        SortUI(true);

        return true;
    }

    /// <summary>
    /// Parents the window under the UI camera's GameObject, which is under the DontDestroyOnLoad
    /// root, so the window survives scene changes until it is closed or destroyed.
    /// </summary>
    public void AddUIObject(GameObject uiobj)
    {
        Common.AddChildToGameObject(mainUICamera.gameObject, uiobj);
    }

    /// <summary>
    /// Returns null for unregistered types; callers such as OpenUIWindow and CloseUIWindow treat
    /// null as a refusal.
    /// </summary>
    public UIData GetUIData(UITYPE type)
    {
        if (mUIDataList.ContainsKey(type) == true)
        {
            return mUIDataList[type];
        }
        return null;
    }

    /// <summary>
    /// Targets every registered entry, not only open ones, except the system overlay and the
    /// backdrop, and destroys them in reverse of the registry key order. Entries that never had an
    /// object go through CloseUIWindowAndDestroy as well, and each call re-sorts the UI.
    /// </summary>
    public void CloseAllUIWindowInCludeMain()
    {
        QHList<UIData> del = new QHList<UIData>();

        for (int i = 0; i < this.mUIDataList.keyList.Count; i++)
        {
            UIData temp = mUIDataList[this.mUIDataList.keyList[i]];
            if (temp.uiType == UITYPE.SYSTEM_OPERATION)
                continue;
            if (temp.uiType == UITYPE.BLACKBACK)
                continue;
            del.Add(temp);
        }
        while (del.Count > 0)
        {
            CloseUIWindowAndDestroy(del[del.Count - 1].uiType);
            del.RemoveAt(del.Count - 1);
        }

        ClearRoot();
    }

    /// <summary>
    /// Snapshots the stack first, because each CloseUIWindow call removes its type from mUIProcess
    /// and iterating the live list would skip entries. Closing from the end shuts windows from the
    /// topmost down, while base screens, the overlay and the backdrop stay. Each close runs the
    /// normal path, so keep-alive windows are hidden, others destroyed, and close notifications are
    /// sent.
    /// </summary>
    public void CloseAllUIWindow()
    {
        QHList<UIData> del = new QHList<UIData>();
        for (int i = 0; i < this.mUIProcess.Count; i++)
        {
            UIData temp = GetUIData(this.mUIProcess[i]);
            if (temp.uiType == UITYPE.CITYMAIN || temp.uiType == UITYPE.BATTLE_MAIN_EX)
                continue;
            if (temp.uiType == UITYPE.SYSTEM_OPERATION)
                continue;
            if (temp.uiType == UITYPE.BLACKBACK)
                continue;
            del.Add(temp);
        }

        while (del.Count > 0)
        {
            CloseUIWindow(del[del.Count - 1].uiType);
            del.RemoveAt(del.Count - 1);
        }
    }

    /// <summary>
    /// This and the following helpers forward to the system-operation overlay and do nothing before
    /// Initialize has loaded it; the query helpers report false in that case.
    /// </summary>
    public void PushPrompt(string str)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.ShowPrompt(str);
        }
    }

    public void ShowLoading(bool show, SCENETYPE type)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.ShowLoading(show, type);
        }
    }

    public void SetLoadingValue(float value)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.SetLoadingValue(value);
        }
    }

    public bool IsLoading()
    {
        if (mSystemOperation != null)
        {
            return mSystemOperation.IsLoading();
        }
        return false;
    }

    public void ShowConnecting(bool show)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.ShowConnecting(show);
        }
    }

    public bool IsConnecting()
    {
        if (mSystemOperation != null)
        {
            return mSystemOperation.IsConnecting();
        }
        return false;
    }

    public void OpenSecondConfirmWindow(SecondConfirmData data, SHOW_EFFECT effect = SHOW_EFFECT.NONE)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.ShowSecondConfirm(data);
        }
    }

    public void OpenVipSecondConfirmWindow(SecondConfirmData data, SHOW_EFFECT effect)
    {
        if (mSystemOperation != null)
        {
            mSystemOperation.ShowVipSecondConfirm(data);
        }
    }

    /// <summary>
    /// Clears isInitialized so open and close calls refuse until Initialize runs again, and
    /// destroys the root together with every window parented under its camera. GameObject.Destroy
    /// is deferred to the end of the frame, so stored window references still compare non-null
    /// until then; after that the next open of each window reloads it.
    /// </summary>
    public void LogOut()
    {
        this.isInitialized = false;

        if (this.mainUIRootObj != null)
        {
            GameObject.Destroy(this.mainUIRootObj);
        }
        this.mainUIRootObj = null;
    }

    #endregion PUBLIC
    #region VARIABLE

    /// <summary>
    /// isInitializing guards against re-entering Initialize while its coroutine is suspended in a
    /// yield; isInitialized gates every open and close.
    /// </summary>
    protected bool isInitialized = false;
    protected bool isInitializing = false;

    protected GameObject mainUIRootObj = null;
    public UIRoot mainUIRoot = null;
    /// <summary>
    /// The UICamera component on the root's first child; all window objects are parented to its
    /// GameObject. mainCamera below is the Camera on that same object, returned by GetUICamera.
    /// </summary>
    protected UICamera mainUICamera = null;
    public Camera mainCamera = null;

    /// <summary>
    /// Captured in PreLoad from Camera.main on each scene load; SortUI writes
    /// sceneMainCameraDefaultFar back to its far clip plane.
    /// </summary>
    public Camera sceneMainCamera = null;
    /// <summary>
    /// Found by name only when the main city preloads; SortUI deactivates it while the blurred
    /// background is on and reactivates it otherwise.
    /// </summary>
    public Camera backGroundCamera = null;

    protected QHUI_BlackBack mBlackBack = null;
    /// <summary>
    /// Set only when Initialize loads the overlay. OpenUIWindow, SortUI and SetResourceList use it
    /// without a null check, which is safe only because they all run after initialization.
    /// </summary>
    public QHUI_SystemOperation mSystemOperation = null;

    /// <summary>
    /// The registry of window descriptors, filled only by RegisterUIWindow. Each entry also holds
    /// the loaded window object, if any, so the stack below can refer to windows by type alone.
    /// </summary>
    protected QHDictionary<UITYPE, UIData> mUIDataList = new QHDictionary<UITYPE, UIData>();
    /// <summary>
    /// Open windows in stacking order, each type at most once; the last element is the topmost.
    /// SortUI derives depths from an entry's index here, and SetResourceList and the backdrop logic
    /// read it from the end.
    /// </summary>
    protected QHList<UITYPE> mUIProcess = new QHList<UITYPE>();
    /// <summary>
    /// Scene type to the windows PreLoad should try to warm, built by RegisterPreloadList.
    /// </summary>
    protected QHDictionary<SCENETYPE, QHList<UITYPE>> mPreloadList = new QHDictionary<SCENETYPE, QHList<UITYPE>>();
    protected QHDictionary<UITYPE, UIData> mCacheList = new QHDictionary<UITYPE, UIData>();

    /// <summary>
    /// Set by SortUI to the type of the highest-stacked open FUNCTION window in the general depth
    /// band, or NONE when there is none.
    /// </summary>
    public UITYPE lastFuncionUI = UITYPE.NONE;

    /// <summary>
    /// The fallback far clip plane SortUI writes to the scene camera until PreLoad reads the real
    /// value from Camera.main.
    /// </summary>
    protected float sceneMainCameraDefaultFar = 1000;

    #endregion VARIABLE
}
