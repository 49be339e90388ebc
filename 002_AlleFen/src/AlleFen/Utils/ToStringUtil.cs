namespace AlleFen.Utils
{
	public static class ToStringUtil
	{
		/// <summary>
		/// Large numbers in short form with at most decimals decimals (cut, not rounded):
		/// 950 gives "950", 12345 gives "12.34K", 3456789 gives "3.45M".
		/// </summary>
		public static string ToAbbreviateString (long value, int decimals)
		{
			string[] units = { "K", "M", "B" };
			long abs = value < 0 ? -value : value;
			if (abs < 1000) {
				return value.ToString ();
			}
			double scaled = value;
			int unit = -1;
			while (unit < units.Length - 1 && System.Math.Abs (scaled) >= 1000) {
				scaled /= 1000;
				unit++;
			}
			double factor = System.Math.Pow (10, decimals);
			scaled = System.Math.Truncate (scaled * factor) / factor;
			return scaled.ToString ("0." + new string ('#', decimals)) + units [unit];
		}
	}
}
