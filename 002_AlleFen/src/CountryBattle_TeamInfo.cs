using System;
using AlleFen;

/// <summary>
/// One of the player's country-battle teams: its heroes by slot, its state and where it stands or
/// marches (from startCityId to targetCityId, arriving at arriveTime on the way to finalCityId).
/// </summary>
public class CountryBattle_TeamInfo
{
	public int id;
	public CountryBattle_State mState = CountryBattle_State.None;
	public QHDictionary<int, int> heroList = new QHDictionary<int, int>();
	public int stayCityId = -1;
	public int startCityId = -1;
	public int targetCityId = -1;
	public int finalCityId = -1;
	public DateTime arriveTime;
	/// <summary>
	/// Seconds left until a dead team revives; counted down by the data as time passes.
	/// </summary>
	public int reliveCd;

	public int GetReliveCd()
	{
		return mState == CountryBattle_State.Death ? Math.Max(reliveCd, 0) : 0;
	}
}
