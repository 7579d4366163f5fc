/*
 * Records battle key events and serializes a battle summary for verification. stBattleKeyFrame
 * holds one event, whose fields mean different things for a skill and for a wave.
 * ClientVerifyInfo.Pack writes the skill counts, hurts, battle time, random seed, then a frame
 * count and the tm, type, data1 and data2 of each frame; unPack reads the same fields in the same
 * order and widths. data3 and active are never written. unPack fills data3 from the hero table for
 * frames of type 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class stBattleKeyFrame
{
    //生成技能时为协议中skill_id，开怪时为waveId，尽可能的id大
    public uint data1;
    public ushort tm;
    //生成技能时为dir，开怪时为误差帧，尽可能的1
    public ushort data2;
    public byte type;
    //生成技能时为北信息，否则0
    public ushort data3;
    //是否影响结果
    public bool active;

    /// <summary>
    /// New frames count toward the result and default to the main-assist creation type.
    /// </summary>
    public stBattleKeyFrame()
    {
        tm = 0;
        active = true;
        type = (byte)CreateType.createMainAssist;
        data1 = data2 = data3 = 0;
    }
}

public struct ClientVerifyInfo
{
    public ushort m_usPlayerTotalSkillCnt;
    public ushort m_usEnemyTotalSkillCnt;
    public uint m_uiPlayerHurts;
    public uint m_uiEnemyHurts;
    public ushort m_usBattleTime;
    public uint m_uiRandSeed;
    public List<stBattleKeyFrame> m_vecClientOperation;
    public void Pack(ref Packet rPacket)
    {
        rPacket.PutUShort(m_usPlayerTotalSkillCnt);
        rPacket.PutUShort(m_usEnemyTotalSkillCnt);
        rPacket.PutUInt(m_uiPlayerHurts);
        rPacket.PutUInt(m_uiEnemyHurts);
        rPacket.PutUShort(m_usBattleTime);
        rPacket.PutUInt(m_uiRandSeed);
        // A null list is packed as a count of zero with no frames.
        ushort cnt = 0;
        if (null != m_vecClientOperation)
        {
            cnt = (ushort)m_vecClientOperation.Count;
        }
        rPacket.PutUShort(cnt);
        for (ushort i = 0; i < cnt; ++i)
        {
            stBattleKeyFrame data = m_vecClientOperation[i];
			rPacket.PutUShort(data.tm);
            rPacket.PutByte(data.type);
            rPacket.PutUInt(data.data1);
            rPacket.PutUShort(data.data2);
        }
    }

    public void unPack(ref Packet rPacket)
    {
        m_usPlayerTotalSkillCnt = rPacket.GetUShort();
        m_usEnemyTotalSkillCnt = rPacket.GetUShort();
        m_uiPlayerHurts = rPacket.GetUInt();
        m_uiEnemyHurts = rPacket.GetUInt();
        m_usBattleTime = rPacket.GetUShort();
        m_uiRandSeed = rPacket.GetUInt();
        ushort cnt = rPacket.GetUShort();
        // The list is created only when frames follow. With a count of zero the field keeps
        // whatever it held before, which may be null.
        if (cnt > 0)
        {
            m_vecClientOperation = new List<stBattleKeyFrame>();
        }
        for (ushort i = 0; i < cnt; ++i)
        {
            stBattleKeyFrame data = new stBattleKeyFrame();
            data.tm = rPacket.GetUShort();
            data.type = rPacket.GetByte();
            data.data1 = rPacket.GetUInt();
            data.data2 = rPacket.GetUShort();
            // For type 1, tm is used as a hero ID to look up a pose for data3. If the lookup fails
            // the frame is dropped; its bytes have already been read, so the stream stays aligned.
            if (data.type == 1)
            {
                CData_Hero_Element mData = CData_Hero.GetInstance().GetValue_ByID(data.tm);
                if (mData.GetError() == true)
                    continue;
                data.data3 = (ushort)mData.m_Pose;
            }
            m_vecClientOperation.Add(data);
        }
    }
}
