/*
 * Fills text templates from config tables with runtime values. Split fetches an attribute-name
 * template by key and Split2 fetches a relationship description by ID and level. Both cut the
 * template on the given separators, and the public methods interleave the pieces with the values:
 * piece, value, piece.
 */
using System;
using UnityEngine;

public class ParsedString
{
    //分割两个属性
    private static string[] Split(string[] split, string m_original)
    {
        CData_AttributeName_Element ele = DataHelper.GetValue_ByIndex_AttributeName(m_original);
        // StringSplitOptions.None keeps empty pieces, so a separator at the very start or end
        // still yields a slot and piece indexes stay aligned with values.
        string[] param = ele.m_Name.Split(split, StringSplitOptions.None);
        return param;
    }
    //三个属性
    private static string[] Split2(string[] split, int ID, int Lv)
    {
        CData_RelationShip_Element eee = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(ID, Lv);
        string[] param = eee.m_RelationInfo.Split(split, StringSplitOptions.None);
        return param;
    }

    //收集到的属性值
    public static string OneValue(string m_original, string[] split, string m_value)
    {
        string[] param = Split(split, m_original);
        // Needs at least two pieces; e.g. template "Atk +#%" split on "#" gives ["Atk +", "%"],
        // and value "5" gives "Atk +5%". With fewer pieces this throws IndexOutOfRangeException.
        string tip = param[0] + m_value + param[1];
        return tip;
    }
    public static string TwoValue(string m_original, string[] split, string m_value1, string m_value2)
    {
        string[] param = Split(split, m_original);
        // Needs three pieces; ThreeValue below needs four.
        string tip = param[0] + m_value1 + param[1] + m_value2 + param[2];
        return tip;
    }
    public static string ThreeValue(string m_original, string[] split, string m_value1, string m_value2, string m_value3)
    {
        string[] param = Split(split, m_original);
        string tip = param[0] + m_value1 + param[1] + m_value2 + param[2] + m_value3 + param[3];
        return tip;
    }

    /// <summary>
    /// Takes every entry of m_values, each followed by template piece i + 1. With four values the
    /// template needs at least five pieces, since piece 4 is read.
    /// </summary>
    public static string Values2(int id , int lv , string[] split, string[] m_values)
    {
        // An empty m_values returns piece 0 alone.
        string[] param = Split2(split, id, lv);
        string tip = param[0];
        for (int i = 0; i < m_values.Length; i++)
        {
            tip += m_values[i];
            tip += param[i + 1];
        }
        return tip;
    }

}
