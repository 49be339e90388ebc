namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// One HP condition of a skill effect: the operator and the limit as flat value and percent of
	/// max HP.
	/// </summary>
	public class HpConditionData
	{
		public string flag;
		public Float2 value;

		public HpConditionData(string flag, Float2 value)
		{
			this.flag = flag;
			this.value = value;
		}
	}
}
