namespace AlleFen.BattleAutoClient
{
	/// <summary>
	/// The first battle of a new account: the tutorial's stage (config TutorialStageId), its story
	/// heroes (loc, PVEMonster id) on the player's side. The account has no player yet, so its end
	/// goes to the country choice, which registers the player.
	/// </summary>
	public class SceneAI_BattleExTutorial : SceneAI_BattleExPVE
	{
		public override bool PreInitialize(params object[] objs)
		{
			QH_Data_PVEStage stage = objs.Length > 0 && objs[0] is int ? TableManager.Instance.TablePVEStage.GetElement((int)objs[0]) : null;
			if (stage != null)
			{
				DataManager.Instance.onBattleHeroList.Clear();
				for (int i = 0; i < stage.StoryHero.Count; i++)
					DataManager.Instance.onBattleHeroList.Add(stage.StoryHero[i].field1, new SData_Hero(stage.StoryHero[i].field2));
			}
			return base.PreInitialize(objs);
		}

		protected override void SendResult()
		{
			if (UIManager.Instance.OpenUIWindow(UITYPE.SelectCountry, SHOW_EFFECT.NONE))
				UIManager.Instance.GetWindowScript<QHUI_SelectCountry>(UITYPE.SelectCountry).SetData(CenterClient.Instance.recommandCountry);
		}
	}
}
