/*
 * Fills values into text templates taken from game data. The template is split on the given
 * separators, and one value goes between each pair of pieces.
 */
using System;

public class ParsedString
{
    private static string[] Split(string[] split, string m_original)
    {
        CData_AttributeName_Element tempElement = DataHelper.GetValue_ByIndex_AttributeName(m_original);

        return tempElement.m_Name.Split(split, StringSplitOptions.None);
    }
    private static string[] Split2(string[] split, Int32 ID, Int32 Lv)
    {
        // Looks the template up by relation ID and level rather than by attribute name.
        CData_RelationShip_Element tempElement = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(ID, Lv);

        return tempElement.m_RelationInfo.Split(split, StringSplitOptions.None);
    }
    public static string OneValue(string m_original,string[] split, string m_value)
    {
        // Needs at least two pieces: for a name A#B split on #, with value 5, the result is A5B.
        string[] dataName = Split(split, m_original);

        return dataName[0] + m_value + dataName[1];

    }
	
	public static string TwoValue(string m_original,string[] split, string m_value1,string m_value2)
	{
		string[] dataName = Split(split, m_original);
		
		// Needs three pieces, and any pieces past the third are left out.
		return dataName[0] +m_value1+ dataName[1]+m_value2+dataName[2];
	}
	
	public static string ThreeValue(string m_original,string[] split, string m_value1,string m_value2,string m_value3)
	{
		string[] dataName = Split(split, m_original);
		
		return dataName[0] +m_value1+ dataName[1]+ m_value2 + dataName[2] +m_value3+ dataName[3];
	}
    public static string Values2(Int32 id, Int32 lv, string[] split, string[] m_values)
    {
        string[] dataName = Split2(split, id, lv);

        string infoStr = dataName[0];
        // Steps by 1, so every value is used: values[i] goes before piece i + 1.
        for (int i = 0; i < m_values.Length; i++)
        {
            // With n values the template must split into at least n + 1 pieces, and any pieces
            // beyond that are dropped.
            infoStr = infoStr + m_values[i] + dataName[i + 1];
        }
        return infoStr;
    }
}
