namespace AlleFen.Algorithm
{
	/// <summary>
	/// Engine-free math for the battle script maker, which also runs off the main thread.
	/// </summary>
	public static class Mathf
	{
		public static float Min (float a, float b)
		{
			return a < b ? a : b;
		}

		public static int Min (int a, int b)
		{
			return a < b ? a : b;
		}

		public static float Max (float a, float b)
		{
			return a > b ? a : b;
		}

		public static int Max (int a, int b)
		{
			return a > b ? a : b;
		}

		public static float Abs (float a)
		{
			return a < 0 ? -a : a;
		}

		public static int Abs (int a)
		{
			return a < 0 ? -a : a;
		}
	}
}
