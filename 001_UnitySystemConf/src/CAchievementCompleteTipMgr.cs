/*
 * Queues completed achievements and shows them one at a time in a tip dialog.
 * onAchievementValueChanged finds which thresholds a value change crossed and packs each type and
 * index into a uint pushed onto a small ring buffer. Update, fed frame deltas in seconds, pops one
 * entry whenever the display timer runs out and opens the dialog with it. It closes the dialog
 * once the timer expires with nothing left queued.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ring buffer of uints that keeps one slot empty to tell full from empty, so a capacity of 10
/// holds at most 9 values.
/// </summary>
class CUIntFIFO
{
    private uint[] m_aryFIFO;
    private byte m_byRead;
    private byte m_byWrite;
    private byte m_byCapcity;

    public CUIntFIFO(byte capcity)
    {
        if (capcity < 2)
            return;
        m_byCapcity = capcity;
        m_aryFIFO = new uint[capcity];
        m_byRead = m_byWrite = 0;
    }

    public bool push(uint un)
    {
        if (null == m_aryFIFO)
            return false;

        byte nexti = (byte)((m_byWrite + 1) % m_byCapcity);
        if (nexti == m_byRead)      // FIFO is full
            return false;

        m_aryFIFO[m_byWrite] = un;
        m_byWrite = (byte)((m_byWrite + 1) % m_byCapcity);
        return true;
    }

    public uint pop()
    {
        if (m_byRead == m_byWrite)		// EMPTY !!!
            return 0;

        uint un = m_aryFIFO[m_byRead];
        m_byRead = (byte)((m_byRead + 1) % m_byCapcity);
        return un;
    }

    public bool isEmpty()
    {
        return m_byRead == m_byWrite;
    }

    public void clear()
    {
        m_byRead = m_byWrite = 0;
    }
}
public class CAchievementCompleteTipMgr
{
    private static CUIntFIFO m_stFIFO = new CUIntFIFO(10);
    private static int m_nNextT = 0;

    private static void onAchievementCompleted( ushort usType, ushort usIndex )
    {
        // Type goes in the high 16 bits and index in the low 16, e.g. type 2 and index 3 give
        // 0x00020003.
        uint un = ( (uint)usType << 16 ) | usIndex;
        m_stFIFO.push(un);
    }

    public static bool isFIFOEmpty()
    {
        return m_stFIFO.isEmpty();
    }

    public static void onAchievementValueChanged( short usType, int nOldV, int nNewV )
    {
        short svrType = (short)(usType - 1);	// client-type = svr-type+1
        if (svrType < 0 || svrType >= UnitySystemConf.SystemData.achievesInfo.Length)
            return;

        /* select from all indexes: 
        * find the neareast-index who's value > Old-value( default:0, if not found )
        * find the neareast-index who's value > New-value( default:MAX, if not found )
        * if ( dft-index1 != dftIndex2recved)
        * foreach( index = dft-index1; index < dft-index2recved; ++index )
        */
        Dictionary<int, CData_Achievement_Element> dic = CData_Achievement.GetInstance().GetValue_ByType( usType );
        int cot = dic.Count;
        if (cot < 1)
            return;

        // With values 10, 20 and 30 at indexes 1 to 3, old 5 and new 25, nearest1 becomes 1 (first
        // value above 5) and nearest2 becomes 3 (first above 25), so indexes 1 and 2 are queued.
        short nearest1 = 0;
        short nearest2 = 0;
        for (short i = 1; i <= cot; i ++ )
        {
            if (!dic.ContainsKey(i))
                continue;

            if (dic[i].m_Value > nOldV && nearest1 == 0)
            {
                nearest1 = i;
            }

            if (dic[i].m_Value > nNewV && nearest2 == 0)
            {
                nearest2 = i;
                break;
            }
        }

        if (nearest2 == 0)
            nearest2 = (short)(cot + 1);

        // nearest1 of 0 means the old value already passed every threshold, so nothing new is
        // queued.
        if (nearest1 > 0 && nearest1 != nearest2)
        {
            for (short i = nearest1; i < nearest2; ++i)
            {
                onAchievementCompleted((ushort)usType, (ushort)i);
            }
        }
    }

    private static void procNextAchiev()
    {
        if (m_nNextT > 0)
            return;

        uint un = m_stFIFO.pop();
        if (un < 1)
            return;

        Mgr.UI.Active(FrameID.UI_AchievementComplete, un, true);
        // Display time is the dialog's longest tween span in milliseconds, never under 3000.
        m_nNextT = (int)(UI_AchievementComplete_Dlg.s_fUITwDur * 1000);
        if (m_nNextT < 3000)
            m_nNextT = 3000;
    }

    public static void Update(float fdt)
    {
        if (m_nNextT <= 0)
        {
            if (!m_stFIFO.isEmpty())
                procNextAchiev();
            return;
        }

        int dt = (int)(fdt * 1000f);
        m_nNextT = m_nNextT - dt;
        // When the timer runs out, the dialog closes only if nothing is queued; otherwise the next
        // tip replaces it without closing.
        if (m_nNextT <= 0)
        {
            if (m_stFIFO.isEmpty())
            {
                Mgr.UI.DeActive(FrameID.UI_AchievementComplete);
            }
            else
                procNextAchiev();
        }
    }
}
