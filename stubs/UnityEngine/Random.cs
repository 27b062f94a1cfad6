// Stand-in for the Unity engine: Random (one generator for the whole game).
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random();
		static int seedValue;

		/// <summary>The generator's seed: set, it starts the numbers over (one seed, one sequence).</summary>
		public static int seed
		{
			get { return seedValue; }
			set { seedValue = value; generator = new System.Random(value); }
		}

		/// <summary>A number from min up to but not including max (min when they are equal; when max is
		/// below min, from max + 1 up to min).</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return generator.Next(min, max);
			return generator.Next(max + 1, min + 1);
		}

		/// <summary>A number from min to max, both included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// <summary>A number from 0 to 1, both included.</summary>
		public static float value
		{
			get { return generator.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
		}

		/// <summary>A point inside (or on) the sphere of radius 1.</summary>
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.sqrMagnitude <= 1f) return p;
				}
			}
		}
	}
}
