/// <summary>
/// Which skill a skill effect belongs to: its table id, level and type.
/// </summary>
public class SkillIndentify
{
	public int Id = -1;
	public int level = 0;
	public SKILL_TYPE type = SKILL_TYPE.NONE;

	public SkillIndentify()
	{
	}

	public SkillIndentify(int id, int level, SKILL_TYPE type)
	{
		this.Id = id;
		this.level = level;
		this.type = type;
	}
}
