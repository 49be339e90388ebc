/*
 * Holds the battle settings as text keyed by name and parses them on each read. Initialize must
 * run before any getter, because it fills the values. The getters throw on an unknown key or on
 * text that does not parse.
 */
using System.Globalization;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// The battle settings the script maker reads, by key. Values are text in the forms Int2 and
	/// Float2 parse ("a:b") and lists separated by ','.
	/// </summary>
	public class BattleConfig
	{
		protected QHDictionary<string, string> values = new QHDictionary<string, string>();
		protected BEX_ScriptMaker mMaker;

		public void Initialize(BEX_ScriptMaker maker)
		{
			mMaker = maker;
			values.Clear();
			// These defaults are fixed here; each call to Initialize clears them and writes them
			// again.
			values.Add("Battle.worldGridSize", "40:20");
			values.Add("Battle.teamGridSize", "6:6");
			values.Add("Battle.worldGrid3DSize", "1:1");
			values.Add("Battle.CpBarMax", "10");
			values.Add("Battle.CpBarInit", "0");
			values.Add("Battle.CpPerPoint", "1");
			values.Add("Battle.CpRecoverSpeed", "0.2");
			values.Add("Battle.Skill.SlowRate", "0.2");
			values.Add("HeroSelectPosition", "0,1,2,3,4,5");
		}

		protected string GetValue(string key)
		{
			if (!values.ContainsKey(key))
				throw new System.Exception("BattleConfig has no key " + key);
			return values[key];
		}

		public float GetFloatValue(string key)
		{
			// The invariant culture makes "0.2" read the same under any system locale.
			return float.Parse(GetValue(key), CultureInfo.InvariantCulture);
		}

		public Int2 GetInt2Value(string key)
		{
			return Int2.Parse(GetValue(key));
		}

		public Float2 GetFloat2Value(string key)
		{
			return Float2.Parse(GetValue(key));
		}

		public QHList<int> GetIntListValue(string key)
		{
			QHList<int> list = new QHList<int>();
			string[] parts = GetValue(key).Split(',');
			for (int i = 0; i < parts.Length; i++)
				list.Add(int.Parse(parts[i], CultureInfo.InvariantCulture));
			return list;
		}
	}
}
