/*
 * Converts config text into ints, floats, bools, int arrays and Vector3s. Floats are read with the
 * invariant culture and ints with the current culture, and bad input throws from the underlying
 * Parse call.
 */
using System.Globalization;
using UnityEngine;

public class ValueParseTool
{
	public static int ToInt(string str)
	{
		return int.Parse(str);
	}

	/// <summary>
	/// Reads the invariant culture's number format, in which the skill scripts are written.
	/// </summary>
	public static float ToFloat(string str)
	{
		return float.Parse(str, CultureInfo.InvariantCulture);
	}
	//将字符串转换成向量
	public static Vector3 ToVector(string str, char separator = '|')
	{
		// Only the first three parts are read: "1|2.5|0" gives (1, 2.5, 0), and fewer than three
		// parts throws.
		string[] center = str.Split(separator);
		Vector3 center_v = Vector3.zero;
		center_v.x = ToFloat(center[0]);
		center_v.y = ToFloat(center[1]);
		center_v.z = ToFloat(center[2]);
		return center_v;
	}

	public static bool ToBool(string str)
	{
		// Only the number 1 is true; 0, 2 and -1 are all false.
		return ToInt(str) == 1 ? true : false;
	}

	public static int[] ToInts(string str, char separator = '|')
	{
		// For example, "8|12|15" gives [8, 12, 15].
		string[] strs = str.Split(separator);
		int[] list = new int[strs.Length];
		for (int i = 0; i < strs.Length; i++)
		{
			list[i] = ToInt(strs[i]);
		}
		return list;
	}
}
