/*
 * Numeric helpers: non-negative and index clamps, Perlin-based 3D noise, curves over 0..1,
 * truncation and a weighted random index picker. The curves clamp their input to 0..1 first, so
 * out-of-range values act as the nearest end.
 */
using System;
using UnityEngine;

namespace Stuff
{
	public class MathfUtilities
	{
		public static void IntegerClamp0INF(ref int value)
		{
			value = value < 0 ? 0 : value;
		}

		public static int IntegerClamp0INF(int value)
		{
			return value < 0 ? 0 : value;
		}

		public static Vector3 PerlinNoise3d(Vector3 v)
		{
			// Each axis samples 2D Perlin noise at its own coordinate and the mean of the other
			// two, so each component lies roughly in 0..1.
			return (Vector3.right * Mathf.PerlinNoise(v.x, ((v.z + v.y) * 0.5f)) + Vector3.up * Mathf.PerlinNoise(v.y, ((v.z + v.x) * 0.5f)) + Vector3.forward * Mathf.PerlinNoise(v.z, ((v.x + v.y) * 0.5f)));
		}

		public static Vector3 PerlinNoise3d_ReducedYZ(Vector3 v, float y, float z)
		{
			// PerlinNoise3d with Y and Z scaled by y and z; passing 0 removes that axis.
			return (Vector3.right * Mathf.PerlinNoise(v.x, ((v.z + v.y) * 0.5f)) + y * Vector3.up * Mathf.PerlinNoise(v.y, ((v.z + v.x) * 0.5f)) + z * Vector3.forward * Mathf.PerlinNoise(v.z, ((v.x + v.y) * 0.5f)));
		}

		public static int ArrayClamp(int value, int arrayLength)
		{
			// Maps into indices 0..arrayLength-1: 7 with length 5 gives 4, and -2 gives 0.
			if (value >= arrayLength)
			{
				return arrayLength - 1;
			}
			return Mathf.Max(value, 0);
		}

		public static float SmoothEnd01(float value)
		{
			// Square root of the clamped value, rising fast then flattening: 0.25 gives 0.5.
			return Mathf.Pow(Mathf.Clamp01(value), 0.5f);
		}

		public static float SmoothEnd01(float value, float pow)
		{
			return Mathf.Pow(Mathf.Clamp01(value), pow);
		}

		public static float Hill(float value)
		{
			// Half a sine arch: 0 and 1 give 0, and 0.5 gives 1.
			return Mathf.Sin(3.141593f * Mathf.Clamp01(value));
		}

		public static float SmoothHill(float value)
		{
			// Same peak at 0.5 but flat at both ends: 0.25 gives (1 - cos(π/2))/2 = 0.5.
			return (1f - Mathf.Cos(6.2831855f * Mathf.Clamp01(value))) / 2f;
		}

		public static int IntegerPart(float value)
		{
			return (int) value;
		}

		public static Vector3 IntegerPart(Vector3 value)
		{
			return new Vector3(IntegerPart(value.x), IntegerPart(value.y), IntegerPart(value.z));
		}

		public class RandomFromFrequencyDistribution
		{
			private float[] distribution;

			public RandomFromFrequencyDistribution(params float[] args)
			{
				// Normalises the weights in place in args, the same array distribution keeps;
				// weights 1 and 3 become 0.25 and 0.75.
				this.distribution = args;
				var total = 0f;
				foreach (float arg in args)
				{
					total += arg;
				}
				for (int index = 0; index < args.Length; index++)
				{
					args[index] /= total;
				}
			}

			public int value
			{
				get
				{
					var count = this.distribution.Length;
					var roll = UnityEngine.Random.value;
					var sum = 0f;
					for (int index = 0; index < count; index++)
					{
						// Picks the first bucket whose running total exceeds the roll: with 0.25
						// and 0.75, a roll of 0.5 passes 0.25 and falls below 1.0, giving 1.
						if (roll < this.distribution[index] + sum)
						{
							return index;
						}
						sum += this.distribution[index];
					}
					return 0;
				}
			}
		}
	}
}
