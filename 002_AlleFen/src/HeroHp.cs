/// <summary>
/// A hero's hp left and max hp at the end of a trial tower fight.
/// </summary>
public class HeroHp
{
	public int hp;
	public int maxHp;

	public HeroHp(int hp, int maxHp)
	{
		this.hp = hp;
		this.maxHp = maxHp;
	}
}
