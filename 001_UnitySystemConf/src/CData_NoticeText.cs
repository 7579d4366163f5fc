/*
 * Loads the notice table into one shared dictionary keyed by m_NoticeType, and can write its
 * records back out. Rows come either from a text sheet that SystemTextManager.GetTableArray splits
 * into rows and cells, or from packed binary records. Init clears the dictionary and asks ConfFact
 * for the resource, handing it LoadData as the callback, so lookups see whatever the last load
 * stored. Both load paths add rows through _addItem, which refuses a repeated NoticeType. The text
 * path stops at the first bad or repeated row, while the binary path logs the problem and keeps
 * reading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//CData_NoticeText.cs
//客户端资源表

public class CData_NoticeText : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance on first use; nothing in this class resets it.
    /// </summary>
    private static CData_NoticeText m_Instance = null;

    public static CData_NoticeText GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_NoticeText();
        }
        return m_Instance;
    }

    public void Init()
    {
        // Cleared first so a second Init starts empty; otherwise every reloaded NoticeType would
        // hit the repeat check in _addItem and halt the text load.
        m_Data.Clear();
        ConfFact.ReqConf("NoticeText.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        string[][] text = SystemTextManager.GetTableArray(szText);

        // Rows 0–2 are header rows, and text[1] and text[2] are consulted per column, so data
        // starts at row 3; a row whose first cell is only a newline counts as blank.
        for (int j = 3; j < text.Length; j++)
        {
            if (text[j][0].Equals("\n"))
            {
                continue;
            }
            CData_NoticeText_Element element = new CData_NoticeText_Element();
            element.SetError(false);
            int i = 0;

            try
            {
                string sinfo = text[1][i];
                string sinfo2 = text[2][i];

                // A column whose cells in both header rows are empty is skipped by moving one
                // column right. For example, if column 0 is blank in both, NoticeType is read from
                // text[j][1]. Only one column is skipped per field, and the row is dropped only
                // when i exceeds the header row's length.
                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                string sColum = text[j][i];
                // Only the key cell has its newline removed before parsing.
                sColum = sColum.Replace("\n", "");
                // Convert.ToInt32 raises FormatException on empty or non-numeric text, which is
                // handled below; an out-of-range number raises OverflowException instead, which
                // that handler does not catch.
                element.m_NoticeType = Convert.ToInt32(sColum);
                i += 1;
                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                sColum = text[j][i];
                element.m_NoticeDepict = CLanguage.getLanStr(sColum);
                i += 1;
                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                sColum = text[j][i];
                element.m_NoticePic = sColum;
                i += 1;
                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                sColum = text[j][i];
                element.m_TypeVaule = SystemOperation.OnGetIntArrya(sColum, ';', '/');
                i += 1;
                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                sColum = text[j][i];
                element.m_IsEnabled = Convert.ToInt32(sColum);
                i += 1;
                // The header checks after m_IsEnabled read no data cell; they only move i before
                // the element is stored.
                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                sinfo = text[1][i];
                sinfo2 = text[2][i];

                if (sinfo == "" && sinfo2 == "")
                {
                    i += 1;
                }
                if (i > (text[1].Length))
                {
                    continue;
                }

                if (!_addItem(element.m_NoticeType, element))
                {
                    // A repeated NoticeType ends the whole load, so all later rows are dropped.
                    break;
                }
            }
            catch (FormatException ex)
            {
                // i still points at the failing column because the parse threw before i was
                // advanced, so the log names that column's two header cells and the row index j.
                // The break stops all further loading.
                string sinfo = text[j][i];
                string name = text[1][i];
                string change = text[2][i];

                string error = "error:table[NoticeText]row[" + name + "] line[" + j + "] data[" + sinfo + "] change[" + change + "]error!";
                Debug.LogError(error);
                error = ex.Message;
                break;
            }
        }

        // This also fires when the first data row fails to parse, since the loop stops there.
        if (0 == m_Data.Count)
        {
            string error = "error:table[NoticeText size =0 error!";
            Debug.LogError(error);
        }
    }

    private bool _addItem(int NoticeType, CData_NoticeText_Element element)
    {
        if (m_Data.ContainsKey(NoticeType))
        {
            string error = "error:table[NoticeText]NoticeType[" + NoticeType + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        m_Data[NoticeType] = element;
        return true;
    }
    public Dictionary<int, CData_NoticeText_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so changes made by callers alter the table.
        return m_Data;
    }
    public CData_NoticeText_Element GetValue_ByNoticeType(int NoticeType)
    {
        if (m_Data.ContainsKey( NoticeType))
        {
            return m_Data[NoticeType];
        }
        // A miss returns a new element that is not stored in the table.
        CData_NoticeText_Element result = new CData_NoticeText_Element();
        return result;
    }
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        // Records are read back to back until the packet is used up. There is no count, so each
        // UnSerialize call must consume exactly one record.
        while (packet.Position < packet.Size)
        {
            CData_NoticeText_Element element = new CData_NoticeText_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            // The result of _addItem is ignored here: a repeated key is logged, the first record
            // is kept, and reading continues.
            _addItem(element.m_NoticeType, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Records are written in dictionary enumeration order with no count or separator, the
        // framing that LoadData(byte[]) reads back.
        foreach (KeyValuePair<int, CData_NoticeText_Element> kv in m_Data)
        {
            kv.Value.Serialize(ref sPack);
        }
    }



    //Member
    private Dictionary<int, CData_NoticeText_Element> m_Data = new Dictionary<int, CData_NoticeText_Element>();
}
