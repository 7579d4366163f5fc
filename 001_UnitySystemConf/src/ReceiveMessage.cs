/*
 * Passes queued server replies to their handlers and tracks which reply kinds are still awaited. A
 * kind is registered with AddMsgWaitAck and armed with BeginWaitAck. It is then disarmed either
 * when Resg dispatches a reply of that kind or when UpdateWaitTm finds it has waited 15 seconds.
 * Resg handles a pending reconnect instead of dispatching on that call. It does nothing once
 * m_bVersionInvalid is set.
 */
using UnityEngine;
using UnitySystemConf;
using System;
using System.Collections.Generic;

public class ReceiveMessage
{
    /// <summary>
    /// Per-kind wait record: isWaiting is the armed flag and fWaitforTm holds the seconds counted
    /// since arming.
    /// </summary>
    class stWaitAckMsg
    {
        public bool isWaiting = false;
        public float fWaitforTm = 0f;
        public OnWaitMsgAckTimeOut delgTimeOut = null;
    };

    //超时时间 单位:s
    private const float c_WaitTimeOutMax = 15f;

    //k=消息id，v=true没有回包，false收到回包。
    static Dictionary<MessageKind, stWaitAckMsg> s_MsgWaitAck = null;

    static public void AddMsgWaitAck(MessageKind ackid, OnWaitMsgAckTimeOut callback)
    {
        // Created on first registration; until then every other method returns early.
        if (null == s_MsgWaitAck)
        {
            s_MsgWaitAck = new Dictionary<MessageKind, stWaitAckMsg>();
        }

        // Registering a kind twice only disarms it; the original callback stays and the new one is
        // discarded.
        if (s_MsgWaitAck.ContainsKey(ackid))
        {
            cancelWait(ackid);
            return;
        }
        stWaitAckMsg objWaitMsg = new stWaitAckMsg();
        objWaitMsg.isWaiting = false;
        objWaitMsg.fWaitforTm = 0;
        objWaitMsg.delgTimeOut = callback;
        s_MsgWaitAck.Add(ackid, objWaitMsg);
    }

    /// <summary>
    /// Meant to run per frame: adds Time.deltaTime to each armed entry and returns the first kind
    /// to reach 15 s, now disarmed, or 0 if none. At most one timeout is reported per call; e.g. at
    /// 60 frames per second, an entry armed 900 frames ago is returned here.
    /// </summary>
    static public ushort UpdateWaitTm()
    {
        if (null == s_MsgWaitAck)
        {
            return 0;
        }

        foreach (var item in s_MsgWaitAck)
        {
            if (item.Value.isWaiting)
            {
                item.Value.fWaitforTm += Time.deltaTime;
                if (item.Value.fWaitforTm >= c_WaitTimeOutMax)
                {
                    // cancelWait changes only the value object, so the dictionary itself is not
                    // modified during the foreach.
                    cancelWait(item.Key);
                    return (ushort)item.Key;
                }
            }
        }

        return 0;
    }

    static public void BeginWaitAck(MessageKind msgid)
    {
        if (null == s_MsgWaitAck || !s_MsgWaitAck.ContainsKey(msgid))
        {
            return;
        }

        // Resetting the timer on every arm gives a resent request a fresh 15 s.
        s_MsgWaitAck[msgid].isWaiting = true;
        s_MsgWaitAck[msgid].fWaitforTm = 0f;
    }

    static void cancelWait(MessageKind msgid)
    {
        if (null == s_MsgWaitAck || !s_MsgWaitAck.ContainsKey(msgid))
        {
            return;
        }

        s_MsgWaitAck[msgid].isWaiting = false;
    }

    static void OnRecvMsg(MessageKind msgid)
    {
        cancelWait(msgid);
    }

	public void Resg()
    {
        if (m_bVersionInvalid)
        {
            return;
        }

        if (GameBaseAll.m_bStartReconnect)
        {
            // The flag is consumed here, so the reconnect check runs once per request and no
            // replies are dispatched on that call.
            GameBaseAll.m_bStartReconnect = false;
            if (!GameBaseAll.m_bIsReconnect && UISceneLoading.Instance.m_SceneType != SceneType.login)     //重连限制时间	
            {
                if (GameAllEx.Instance.IsOverTime() || UISceneLoading.Instance.m_SceneType == SceneType.login)
                {
                    GameAllEx.Instance.isFirstSw = GameBaseAll.BLOGIC_LGOUT;
                }
                else
                {
                    if (Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).actived)
                    {
                        Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).Close();
                    }
                    Mgr.UI.Active(FrameID.FRAME_RECONNECTION, null, true, eUIPrioType.Prio_Default);    //提示玩家游戏已掉线
                }
            }
        }
        else
        {
            // At most ten replies are handled per call; the rest stay queued for later calls.
            int maxMsgsPerCall = 10;
			GameAllEx gameAll = GameAllEx.Instance;
			CTools mTools = CTools.Instance();
            for (int i = 0; i < maxMsgsPerCall; i++)
            {
                ReturnMsg msg = null;
                // The queue is shared with whatever fills it, so Pop runs under its lock while
                // handlers run outside it.
                lock (SystemData.m_msgQueue)
                {
                    msg = SystemData.m_msgQueue.Pop();
                }
                if (msg == null) return;
                gameAll.IsCanUnLock((MessageKind)msg.messageid);
                gameAll.CurOutTime = mTools.GenerateTimeStamp_Int64(System.DateTime.Now);

                Packet pc = new Packet(msg.bt);

                // The handler runs before the wait is cleared, and the message is disposed only
                // after both steps.
                DisPatch.DisPatchRet((MessageKind)msg.messageid, pc);

                OnRecvMsg((MessageKind)msg.messageid);
                msg.Dispose();
            }
        }

    }

    //游戏版本不匹配
    public static bool m_bVersionInvalid = false;
}
