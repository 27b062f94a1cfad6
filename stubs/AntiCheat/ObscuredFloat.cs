// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredFloat: a float that keeps its value in plain form (no memory obfuscation here).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredFloat
	{
		/// <summary>The value itself. A public field, so a field-by-field clone (Instantiate) carries it.</summary>
		public float value;

		private ObscuredFloat(float value)
		{
			this.value = value;
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat obscured)
		{
			return obscured.value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
