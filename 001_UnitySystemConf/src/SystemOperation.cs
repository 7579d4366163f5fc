/*
 * Parses delimited table text into vectors, number arrays and two-level int or string arrays, and
 * builds arrays filled with "0"; BattleAtttible holds one BattleBeginWrap.
 */
using System;
using UnityEngine;

internal class BattleAtttible
{
    internal BattleBeginWrap m_BattleBeginWrap;
}

public class SystemOperation
{
    public static Vector3 StringToVector3(string[] str)
    {
        // Components missing from str stay 0 and entries after the third are ignored; parsing uses
        // the invariant culture, so "1.5" reads the same under every locale.
        Vector3 vector = Vector3.zero;
        if (str.Length > 0)
        {
            vector.x = float.Parse(str[0], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (str.Length > 1)
        {
            vector.y = float.Parse(str[1], System.Globalization.CultureInfo.InvariantCulture);
        }
        if (str.Length > 2)
        {
            vector.z = float.Parse(str[2], System.Globalization.CultureInfo.InvariantCulture);
        }
        return vector;
    }

    public static int[] StringToIntArr(string[] str)
    {
        int[] intArr = new int[str.Length];

        for (int i = 0; i < str.Length; ++i)
        {
            // Convert.ToInt32 uses the current culture and throws on text that is not an integer.
            intArr[i] = Convert.ToInt32(str[i]);
        }

        return intArr;
    }

    public static uint[] StringToUIntArr(string[] str)
    {
        uint[] uintArr = new uint[str.Length];

        for (int i = 0; i < str.Length; ++i)
        {
            uintArr[i] = Convert.ToUInt32(str[i]);
        }

        return uintArr;
    }

    public static float[] StringToFloatArr(string[] str)
    {
        float[] intArr = new float[str.Length];

        for (int i = 0; i < str.Length; ++i)
        {
            intArr[i] = float.Parse(str[i], System.Globalization.CultureInfo.InvariantCulture);
        }

        return intArr;
    }

    public static int[][] OnGetIntArrya(string text, char c1, char c2)
    {
        // "0" and "" both mean no data and give an empty outer array.
        if (text == "0" || text == "")
            return new int[0][];

        string[] num_list = text.Split(c1);
        int count = num_list.Length;

        // Only a trailing separator is dropped: "1:2;3;" split on ';' gives three pieces but two
        // rows.
        if (num_list[num_list.Length - 1].Length <= 0)
            count -= 1;
		int sub_count = 1;
        int[][] result = new int[count][];
        for (int i = 0; i < count; ++i)
        {
         	string[] sub_list = num_list[i].Split(c2);
			sub_count = sub_list.Length;
			// Every row gets at least two slots, and a one-value row is padded with 0: "1:2;3"
			// with ';' and ':' gives [[1,2],[3,0]].
			result[i] = new int[(sub_count > 2) ? sub_count : 2];
			sub_count = sub_list.Length;
            if (sub_count >= 2)
			{	
				for (int j = 0; j < sub_list.Length; ++j)
				{
					// int.Parse throws on an empty or non-numeric piece, such as an empty row in
					// the middle of the text.
					result[i][j] = int.Parse(sub_list[j]);
				}
			}
			else
			{
				result[i][0] = int.Parse(sub_list[0]);
				result[i][1] = 0;
			}
		}
        return result;
    }

    public static string[][] OnGetStringArray(string szString, char c1, char c2)
    {
        if (szString == "0" || szString == "")
            return new string[0][];

        // c1为行特征符，c2为列特征符
        string[] num_list = szString.Split(c1);
        int count = num_list.Length;

        if (num_list[num_list.Length - 1].Length <= 0)
            count -= 1;

        int sub_count = 1;
        string[][] result = new string[count][];
        for (int i = 0; i < count; ++i)
        {
            string[] str_list = num_list[i].Split(c2);
            sub_count = str_list.Length;
            // As in OnGetIntArrya, one-value rows are padded to two slots, here with "0": "a,b|c"
            // with '|' and ',' gives [["a","b"],["c","0"]].
            result[i] = new string[(sub_count > 2) ? sub_count : 2];
            if (sub_count > 1)
            {
                for (int j = 0; j < str_list.Length; ++j)
                {
                    result[i][j] = str_list[j];
                }
            }
            else
            {
                result[i][0] = str_list[0];
                result[i][1] = "0";
            }
        }
        return result;
    }

    public static string[] StringArray(int len)
    {
        string[] strs = new string[len];
        // A len of 0 gives an empty array, and a negative len throws when the array is created.
        for (int i = 0; i < len; i++ )
        {
            strs[i] = "0";
        }
        return strs;
    }
}
