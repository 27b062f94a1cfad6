/*
 * Produces pseudo-random uints from a static 16-word state. The state is seeded once from
 * System.Random, using the current tick count.
 */
using System;
using System.Security.Cryptography;

namespace WellRandom
{
	public class Well512
	{
		private static uint[] state = new uint[16];

		/// <summary>
		/// Position in the ring of 16 words. Masking with 15 keeps every index in 0..15.
		/// </summary>
		private static uint index = 0;
		
		static Well512(){
			System.Random rand = new System.Random ((int)System.DateTime.Now.Ticks);
			for (int i = 0; i < Well512.state.Length; i++) {
				Well512.state[i] = (uint)rand.Next();
			}
		}

		internal static uint Next (int minValue, int maxValue)
		{
			// Maps into minValue..maxValue-1 by modulo, so for example (5, 10) gives 5 plus a
			// value from 0 to 4.
			return (uint)(Well512.Next () % (maxValue - minValue) + minValue);
		}
		
		public static uint Next(uint maxValue){
			return Well512.Next () % maxValue;
		}

		public static uint Next(){
			// unchecked lets the shifts and casts wrap without overflow exceptions.
			unchecked{
				
				uint a = Well512.state[Well512.index];
				uint num;
				
				uint c = Well512.state[Well512.index + 13u & 15u];
				num = a ^ c ^ a << 16 ^ c << 15;
				c = Well512.state[Well512.index + 9u & 15u];
				c = (c ^ c >> 11);
				a = (Well512.state[Well512.index] = (num ^ c));
				uint d = a ^ a << 5 & 3661901092u;
				// Adding 15 and masking steps the index back by one, so index 0 moves to 15.
				Well512.index = (Well512.index + 15u & 15u);
				a = Well512.state[Well512.index];
				
				Well512.state[Well512.index] = (a ^ num ^ d ^ a << 2 ^ num << 18 ^ c << 28);
				return Well512.state[Well512.index];
			}
		}
	}
}
