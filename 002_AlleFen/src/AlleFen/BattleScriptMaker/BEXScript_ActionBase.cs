using System.Globalization;

namespace AlleFen.BattleScriptMaker
{
	/// <summary>
	/// One step of the battle script: t is the frame it happens in, k its kind and s its values as
	/// text. ToScript writes the values of a subclass into s, SetCodeClass reads them back.
	/// </summary>
	public class BEXScript_ActionBase
	{
		protected const char SPLIT = '|';

		public int t { get; set; }
		public BATTLEEX_SCRIPTTYPE k { get; set; }
		public string s { get; set; }

		public BEXScript_ActionBase()
		{
			s = string.Empty;
		}

		public virtual void ToScript()
		{
		}

		public virtual void SetCodeClass(string code)
		{
			s = code;
		}

		protected void Write(params object[] values)
		{
			string[] parts = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				object v = values[i];
				if (v is float)
					parts[i] = ((float)v).ToString("R", CultureInfo.InvariantCulture);
				else if (v is bool)
					parts[i] = (bool)v ? "1" : "0";
				else
					parts[i] = System.Convert.ToString(v, CultureInfo.InvariantCulture);
			}
			s = string.Join(SPLIT.ToString(), parts);
		}

		protected string[] Read(string code, int count)
		{
			s = code;
			string[] parts = string.IsNullOrEmpty(code) ? new string[0] : code.Split(SPLIT);
			if (parts.Length < count)
				throw new System.FormatException("BEXScript action " + k + " needs " + count + " values: " + code);
			return parts;
		}

		protected static int ToInt(string v)
		{
			return int.Parse(v, CultureInfo.InvariantCulture);
		}

		protected static float ToFloat(string v)
		{
			return float.Parse(v, CultureInfo.InvariantCulture);
		}

		protected static bool ToBool(string v)
		{
			return v == "1";
		}
	}
}
