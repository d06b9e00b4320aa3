using UnityEngine;

namespace glacier
{
	/// <summary>
	/// Fast math util.
	/// </summary>
	public class FastMathUtil
	{
		//返回（x1，y1）与（x2，y2）的夹角 (向量的夹角)
		public static float Angle (float x1, float y1, float x2, float y2)
		{
			Normalize(ref x1, ref y1);
			Normalize(ref x2, ref y2);
			// The clamp keeps Acos defined when rounding pushes the dot product past ±1. The
			// factor turns radians into degrees, so perpendicular vectors give 90.
			return Mathf.Acos (Mathf.Clamp (Dot (x1, y1, x2, y2), -1f, 1f)) * Mathf.Rad2Deg;
		}		

		//x1 * x2 + y1 * y2
		public static float Dot (float x1, float y1, float x2, float y2)
		{
			return x1 * x2 + y1 * y2;
		}

		// x, y 表示一个向量，该函数表示 向量的 模
		public static float magnitude (float x, float y)
		{
			return Mathf.Sqrt (x * x + y * y);
		}

		// x, y 表示一个向量，归一化后的向量
		public static void Normalize (ref float x, ref float y)
		{
			float length = magnitude (x, y);	// 向量的 模
			// Vectors shorter than 1E-05 become zero. Angle with a zero vector then gets a dot
			// product of 0 and returns 90.
			if (length > 1E-05f) {
				x /= length;
				y /= length;
			}
			else {
				x = 0;
				y = 0;
			}
		}
	}
}
