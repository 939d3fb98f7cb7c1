/*
 * Treats a float as zero when its magnitude is at most 1e-05.
 */
using UnityEngine;

public static class FloatUtil
{
		public static bool Equals0(this float f)
		{
				return Mathf.Abs(f) <= 1e-05f;
		}
}
