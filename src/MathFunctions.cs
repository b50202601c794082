/*
 * Rounds to exponent decimal places: Round(3.14159f, 2) gives 314.159, then 314, then 3.14.
 */
using UnityEngine;

public static class MathFunctions {
	public static float Round (float f, int exponent) {
		float e = Mathf.Pow(10, exponent);
		return Mathf.Round(f * e) / e;
	}
}
