using AlleFen.BattleAutoClient;

/// <summary>
/// The battle's pause window (BATTLE_PAUSE, opened by the battle window's pause button): the
/// battle stands still while it is shown; continue closes it, exit leaves the battle without a
/// result (BattleEndPVE with BATTLE_SIDE.COUNT).
/// </summary>
public class QHUI_BattlePause : UIBase
{
    public override void OnEnable()
    {
        SetPause(true);
    }

    public override void OnDisable()
    {
        SetPause(false);
    }

    private void SetPause(bool pause)
    {
        SceneAI_BattleAuto sceneAI = SceneManager.Instance.mSceneAI as SceneAI_BattleAuto;
        if (sceneAI != null)
        {
            sceneAI.SetPause(pause);
        }
    }

    public void OnClickContinue()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BATTLE_PAUSE);
    }

    public void OnClickExit()
    {
        UIManager.Instance.CloseUIWindow(UITYPE.BATTLE_PAUSE);
        SceneAI_BattleAuto sceneAI = SceneManager.Instance.mSceneAI as SceneAI_BattleAuto;
        if (sceneAI != null && sceneAI.battleMianUI != null)
        {
            sceneAI.battleMianUI.BattleEndPVE(null, sceneAI.stageId, 0, BATTLE_SIDE.COUNT);
        }
    }
}
