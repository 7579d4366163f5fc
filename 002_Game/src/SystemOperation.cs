/*
 * Parses configuration text into numbers and nested arrays. The flat helpers convert each string
 * element in order. The two-level parsers split on c1 into rows and on c2 into cells, and treat
 * "0" or an empty string as no data. They drop one trailing empty row and pad single-value rows to
 * two entries. StringArray builds a placeholder array filled with the same "0" marker.
 */
using UnityEngine;

public class SystemOperation
{
    public SystemOperation()
    {
    }


    ////////////////////////////////转换////////////////////////////////
    public static Vector3 StringToVector3(string[] str)
    {
        Vector3 v3 = Vector3.zero;
        if (str.Length > 0)
        {
            v3.x = float.Parse(str[0]);
        }
        if (str.Length > 1)
        {
            v3.y = float.Parse(str[1]);
        }
        if (str.Length > 2)
        {
            v3.z = float.Parse(str[2]);
        }
        return v3;
    }

    public static int[] StringToIntArr(string[] str)
    {
        int[] i = new int[str.Length];
        for (int m = 0; m < str.Length; m++)
        {
            i[m] = System.Convert.ToInt32(str[m]);
        }
        return i;
    }

    public static uint[] StringToUIntArr(string[] str)
    {
        uint[] u = new uint[str.Length];
        for (int m = 0; m < str.Length; m++)
        {
            u[m] = System.Convert.ToUInt32(str[m]);
        }
        return u; 
    }

    public static float[] StringToFloatArr(string[] str)
    {
        float[] f = new float[str.Length];
        for (int m = 0; m < str.Length; m++)
        {
            f[m] = float.Parse(str[m]);
        }
        return f;
    }

    //////////////////////////////////////////////////////////////////////
    //[i,{i,i}]
    public static int[][] OnGetIntArrya(string text, char c1, char c2)
    {
        if (text == "0" || text == string.Empty)
        {
            return new int[0][];
        }
        string[] str = text.Split(c1);
        int num = str.Length;
        if (str[str.Length - 1].Length <= 0)
        {
            num--;
        }
        int len = 1;
        int[][] value = new int[num][];

        for (int i = 0; i < num; i++)
        {
            string[] str2 = str[i].Split(c2);
            len = str2.Length;
            len = str2.Length;
            // Every row has at least two slots, so callers can read [0] and [1] without a length
            // check.
            value[i] = new int[ len > 2 ? len : 2];
            if (len >= 2)
            {
                for (int j = 0; j < str2.Length; j++)
                {
                    value[i][j] = int.Parse(str2[j]);
                }
            }
            else
            {
                value[i][0] = int.Parse(str2[0]);
                value[i][1] = 0;
            }
        }
        return value;
    }

    //[str,{str,str}]
    public static string[][] OnGetStringArray(string szString, char c1, char c2)
    {
        if (szString == "0" || szString == string.Empty)
        {
            return new string[0][];
        }
        string[] str = szString.Split(c1);
        int num = str.Length;
        if (str[str.Length - 1].Length <= 0)
        {
            num--;
        }
        int len = 1;
        string[][] value = new string[num][];

        for (int i = 0; i < num; i++)
        {
            string[] str2 = str[i].Split(c2);
            len = str2.Length;
            value[i] = new string[ len > 2 ? len : 2];
            if (len > 1)
            {
                for (int j = 0; j < str2.Length; j++)
                {
                    value[i][j] = str2[j];
                }
            }
            else
            {
                value[i][0] = str2[0];
                value[i][1] = "0";
            }
        }
        return value;
    }
    //////////////////////////////////////////////////////////////////////
    public static string[] StringArray(int len)
    {
        string[] str = new string[len];
        for (int i = 0; i < len; i++)
        {
            str[i] = "0";
        }
        return str;
    }
    //////////////////////////////////////////////////////////////////////
}
