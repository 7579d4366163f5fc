/*
 * Text helpers for table data: splitting with blank pieces dropped, wrapping by character count,
 * formatting a value as an int, a percentage or minutes:seconds, splitting CRLF and comma text
 * into a grid, and filling a marker with arguments in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SystemTextManager
{
    public enum StringFormat
    {
        _NormalFloat = 0,
        _NormalInt,
        _Time,
        _Percentage,
    }

    public static string[] OnGetStringArray(string text, char p_Char)
    {
        string[] parts = text.Split(p_Char);
        List<string> list = new List<string>();
        for (int i = 0; i < parts.Length; ++i)
        {
            // Only pieces exactly equal to "", "\n" or "\r" are dropped; a piece such as "a\r" is
            // kept as it is.
            if (parts[i] != string.Empty && parts[i] != "\n" && parts[i] != "\r")
            {
                list.Add(parts[i]);
            }
        }
        return list.ToArray();
    }

    public static string OnGetString(string text, int length)
    {
        string result = "";
        for (int i = 0; i < text.Length; ++i)
        {
            result += text[i];
            // Breaks after index length, then 2*length, and so on, so the first line holds length
            // + 1 characters: "abcdefg" with length 3 gives "abcd\nefg\n". A length of 0 throws on
            // the second character.
            if (i != 0 && i % length == 0)
            {
                result += '\n';
            }
        }
        return result;
    }
    public static string OnFormatString(string text, StringFormat format)
    {
        string result = "";
        switch (format)
        {
            case StringFormat._NormalFloat:
                {
                    result = text;
                }
                break;
            case StringFormat._NormalInt:
                {
                    float value = float.Parse(text);
                    // Rounds up, so "2.1" gives "3"; float.Parse follows the current culture.
                    int intValue = Mathf.CeilToInt(value);
                    result = intValue.ToString();
                }
                break;
            case StringFormat._Percentage:
                {
                    result = text + "%";
                }
                break;
            case StringFormat._Time:
                {
                    int time = int.Parse(text);

                    int minute = time / 60;
                    // Seconds are not zero-padded, so 125 gives "2:5".
                    result = minute.ToString() + ":" + (time % 60).ToString();
                }
                break;
        }
        return result;
    }

    public static string[][] GetTableArray(string text)
    {
        // Only CRLF ends a row and empty rows are dropped; cells are split on every comma, with no
        // quoting.
        string[] tempArray = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        string[][] content = new string[tempArray.Length][];
        for (int i = 0; i < tempArray.Length; ++i)
        {
            content[i] = tempArray[i].Split(',');
        }
        return content;
    }

    public static string ModifyString(string str, string orig, params object[] sub)
    {
        // A string no longer than orig is returned unchanged.
        if (str.Length <= orig.Length)
            return str;
        for (int i = 0; i < sub.Length; i++)
        {
            // Each argument replaces the first remaining occurrence of orig, in order: ("{0} of
            // {0}", "{0}", 3, 5) gives "3 of 5". Arguments left over once no occurrence remains
            // are ignored.
            int find = str.IndexOf(orig);
            if (find != -1)
            {
                str = str.Remove(find, orig.Length);
                str = str.Insert(find, sub[i].ToString());
            }
        }
        return str;
    }
}
