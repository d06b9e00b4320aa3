/*
 * Extension helpers: null-or-empty checks for lists and arrays, an in-place shuffle,
 * degree-to-radian conversion, and digit counting and extraction through a table of powers of ten.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public static class UtilTools
{
    /// <summary>
    /// 判断list是否为空
    /// </summary>
    public static bool IsEmpty<T>(this List<T> list)
    {
        return list == null || list.Count <= 0;
    }
    /// <summary>
    /// 判断数组是否为空
    /// </summary>
    public static bool IsEmpty<T>(this T[] array)
    {
        return array == null || array.Length == 0;
    }
    /// <summary>
    /// 将列表的顺序打乱
    /// </summary>
    /// <param name="list">需要打乱的列表</param>
    public static void Shuffle<T>(this IList<T> list)
    {
        int n = list.Count;
        while (n > 1)
        {
            n--;
            // Fisher-Yates: the integer Random.Range excludes its upper bound, so k lies in 0..n
            // and an item may stay put; lists of 0 or 1 items are untouched.
            int k = Random.Range(0, n + 1);
            T value = list[k];
            list[k] = list[n];
            list[n] = value;
        }
    }

    /// <summary>
    /// 计算弧度
    /// </summary>
    /// <param name="degrees">度</param>
    /// <returns>弧度</returns>
    public static float ToRadians(this float degrees)
    {
        return Mathf.Deg2Rad * degrees;
    }

    static readonly int[] Nums = { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000, 100000000, 1000000000 };
    /// <summary>
    /// Returns the index of the first power above num: 345 stops at 1000 and gives 3; anything
    /// under 10, negatives included, gives 1.
    /// </summary>
    public static int GetNumLen(int num)
    {
        for (int i = 1; i < Nums.Length; ++i)
        { 
            if (num < Nums[i])
            {
                return i;
            }
        }
        //大于10亿。。算了
        return 10;
    }
    /// <summary>
    /// 获取数字在相应位置的数字
    /// </summary>
    /// <param name="num">数字</param>
    /// <param name="pos">数字位置标记,从0开始(个位为0)</param>
    public static int GetNumberInPos(int num, int pos)
    {
        // pos must be 0 to 9 or indexing throws; 345 at pos 1 gives 34 % 10 = 4.
        return (num / Nums[pos]) % 10;
    }
}
