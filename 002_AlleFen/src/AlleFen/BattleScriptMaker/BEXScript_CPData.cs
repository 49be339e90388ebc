namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// A team's skill points (CP): value grows by recoverSpeed per second up to max; a skill costs
	/// its points times perPoint.
	/// </summary>
	public class BEXScript_CPData
	{
		public float value;
		public float max;
		public float perPoint;
		public float recoverSpeed;

		public BEXScript_CPData(float value, float max, float perPoint, float recoverSpeed)
		{
			this.max = max;
			this.perPoint = perPoint;
			this.recoverSpeed = recoverSpeed;
			this.value = value;
		}

		public void Update(float deltaTime)
		{
			Add(recoverSpeed * deltaTime);
		}

		public void Add(float add)
		{
			value = System.Math.Max(0, System.Math.Min(max, value + add));
		}

		public bool CanUse(float points)
		{
			return value >= points * perPoint;
		}

		public void Use(float points)
		{
			Add(-points * perPoint);
		}
	}
}
