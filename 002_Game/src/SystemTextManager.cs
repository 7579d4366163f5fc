/*
 * Small static text helpers. They split a string while dropping empty and lone line-break pieces,
 * and insert periodic line breaks. They also format a value by StringFormat, split CRLF/comma text
 * into a table, and fill repeated placeholders in order. None of them keep state.
 */
using UnityEngine;

using System.Collections.Generic;

public class SystemTextManager
{
    public SystemTextManager()
    {
    }

    /// <summary>
    /// With '|', "a|\r||b" gives ["a","b"]. A piece such as "b\n" is kept because only a piece that
    /// is exactly "\n" or "\r" is dropped.
    /// </summary>
    public static string[] OnGetStringArray(string text, char p_Char)
    {
        string[] szValue = text.Split(p_Char);
        List<string> szValueTemp = new List<string>();
        for (int i = 0; i < szValue.Length; i++)
        {
            if (szValue[i] != string.Empty && szValue[i] != "\n" && szValue[i] != "\r")
            {
                szValueTemp.Add(szValue[i]);
            }
        }
        return szValueTemp.ToArray();
    }

    /// <summary>
    /// A line break goes after the characters at indices length, 2*length, and so on, so the first
    /// line holds length + 1 characters. For example, "abcdefg" with length 3 gives "abcd\nefg\n".
    /// A length of 0 throws DivideByZeroException.
    /// </summary>
    public static string OnGetString(string text, int length)
    {
        string szTemp = string.Empty;
        for (int i = 0; i < text.Length; i++)
        {
            szTemp += text[i];
            if (i != 0 && i % length == 0)
            {
                szTemp += '\n';
            }
        }
        return szTemp;
    }

    public enum StringFormat
    {
        _NormalFloat,
        _NormalInt,
        _Time,//秒数转换为 分:秒
        _Percentage,
    }

    /// <summary>
    /// _NormalInt rounds up ("2.1" becomes "3"), and _Time splits seconds into minutes and seconds
    /// without zero padding (125 becomes "2:5"). Non-numeric text makes the parse calls throw.
    /// </summary>
    public static string OnFormatString(string text, StringFormat format)
    {
        string szTemp = string.Empty;
        switch (format)
        {
            case StringFormat._NormalFloat:
                szTemp = text;
                break;
            case StringFormat._NormalInt:
                float fTemp = float.Parse(text);
                szTemp = Mathf.CeilToInt(fTemp).ToString();
                break;
            case StringFormat._Percentage:
                szTemp = text + "%";
                break;
            case StringFormat._Time:
                int iTime = int.Parse(text);
                szTemp = (iTime / 60).ToString() + ":" + (iTime % 60).ToString();
                break;
        }
        return szTemp;
    }

    public static string[][] GetTableArray(string text)
    {
        // Splits rows only on "\r\n" and drops empty rows; cells are split on commas.
        string[] row = text.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries);
        string[][] array = new string[row.Length][];
        for (int i = 0; i < row.Length; i++)
        {
            array[i] = row[i].Split(',');
        }
        return array;
    }

    /// <summary>
    /// Each substitute replaces the first remaining occurrence of orig, in order. For example, "{0}
    /// vs {0}" with ["A","B"] gives "A vs B". Substitutes beyond the number of occurrences are
    /// skipped, and a string no longer than orig is returned unchanged.
    /// </summary>
    public static string ModifyString(string str, string orig, object[] sub)
    {
        if (str.Length <= orig.Length)
        {
            return str;
        }
        for (int i = 0; i < sub.Length; ++i)
        {
            int pos = str.IndexOf(orig);
            if (pos == -1)
            {
                continue;
            }
            str = str.Remove(pos, orig.Length);
            str = str.Insert(pos, sub[i].ToString());
        }
        return str;
    }
}
