/*
 * Drains the network message queue on the game side and tracks reply timeouts per message kind. A
 * kind is registered once with AddMsgWaitAck, armed by BeginWaitAck, counted up by UpdateWaitTm
 * each frame, and disarmed when Resg dispatches a message of that kind. Before handling any
 * message, Resg turns a pending reconnect flag into a logout or the reconnection screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReceiveMessage
{
    private class stWaitAckMsg
    {
        public bool isWaiting;
        public float fWaitforTm;
        public OnWaitMsgAckTimeOut delgTimeOut;
    }

    /// <summary>
    /// Created on the first registration; until then the wait methods do nothing.
    /// </summary>
    static Dictionary<MessageKind, stWaitAckMsg> s_MsgWaitAck;
    const float c_WaitTimeOutMax = 15f;
    public static bool m_bVersionInvalid = false;
    /// <summary>
    /// 添加一个等待响应超时检测
    /// </summary>
    public static void AddMsgWaitAck(MessageKind ackid,OnWaitMsgAckTimeOut callback)
    {
        if (null == s_MsgWaitAck)
        {
            s_MsgWaitAck = new Dictionary<MessageKind, stWaitAckMsg>();
        }

        // Registering a kind again keeps the first callback and only stops its current wait.
        if (s_MsgWaitAck.ContainsKey(ackid))
        {
            cancelWait(ackid);
            return;
        }

        stWaitAckMsg tmpWait = new stWaitAckMsg();
        tmpWait.isWaiting   = false;
        tmpWait.fWaitforTm  = 0f;
        tmpWait.delgTimeOut = callback;

        s_MsgWaitAck.Add(ackid,tmpWait);
    }

    /// <summary>
    /// 更新 消息等待是否超时
    /// </summary>
    public static ushort UpdateWaitTm()
    {
        if (null == s_MsgWaitAck)
        {
            return 0;
        }

        foreach (KeyValuePair<MessageKind, stWaitAckMsg> kv in s_MsgWaitAck)
        {
            if (!kv.Value.isWaiting)
            {
                continue;
            }
            // Time is added only while a kind is armed, from frame delta time, so a wait expires
            // after 15 seconds of frames.
            kv.Value.fWaitforTm += Time.deltaTime;
            if (kv.Value.fWaitforTm >= c_WaitTimeOutMax)
            {
                // Disarms the first expired kind and returns its number, so any other expired
                // kinds are reported on later calls; 0 means nothing timed out.
                cancelWait(kv.Key);
                return (ushort)kv.Key;
            }
        }
        return 0;
    }
	
    /// <summary>
    /// 开始等待响应
    /// </summary>
    /// <param name="msgid"></param>
    public static void BeginWaitAck(MessageKind msgid)
    {
        if (null == s_MsgWaitAck)
        {
            return;
        }

        if (!s_MsgWaitAck.ContainsKey(msgid))
        {
            //不需要检测
            return;
        }

        s_MsgWaitAck[msgid].isWaiting = true;
        // Arming again restarts the count from zero.
        s_MsgWaitAck[msgid].fWaitforTm = 0;
    }
	
    /// <summary>
    /// 取消等待
    /// </summary>
    /// <param name="msgid"></param>
    static void cancelWait(MessageKind msgid)
    {
        if (null == s_MsgWaitAck)
        {
            return;
        }

        if (!s_MsgWaitAck.ContainsKey(msgid))
        {
            return;
        }

        s_MsgWaitAck[msgid].isWaiting = false;
    }

    /// <summary>
    /// 消息收到
    /// </summary>
    /// <param name="msgid"></param>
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

        // A pending reconnect is handled instead of messages on this call, and clearing the flag
        // means it is acted on once.
        if (UnitySystemConf.GameBaseAll.m_bStartReconnect)
        {
            UnitySystemConf.GameBaseAll.m_bStartReconnect = false;
            if (!UnitySystemConf.GameBaseAll.m_bIsReconnect && UISceneLoading.Instance.m_SceneType != eSceneType.TYPE_LOGIN)
            {
                if (GameAllEx.Instance.IsOverTime() || UISceneLoading.Instance.m_SceneType == eSceneType.TYPE_LOGIN)
                {
                    //如果是LoginScene，则直接登出
                    GameAllEx.Instance.isFirstSw = UnitySystemConf.GameBaseAll.BLOGIC_LGOUT;
                }
                else 
                {            
                    if (Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).actived)
                    {
                        Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).Close();
                    }
                    //显示断线重连界面
                    Mgr.UI.Active(FrameID.FRAME_RECONNECTION, null, true, eUIPrioType.Prio_Default);
                }
            }
            return;
        }
		
        int MsgCount = 10;//处理消息量
        GameAllEx gameall = GameAllEx.Instance;

        CTools Tool = CTools.Instance();
        // At most 10 messages are handled per call and the rest wait for later calls; an empty
        // queue ends the call early.
        for (int i = 0; i < MsgCount; i++)
        {
            UnitySystemConf.ReturnMsg msg = null;
            // The queue is locked only for the pop, so dispatch runs outside the lock.
            lock (UnitySystemConf.SystemData.m_msgQueue)
            {
                msg = UnitySystemConf.SystemData.m_msgQueue.Pop();
            }
            if (msg == null)
            {
                return;
            }

            gameall.IsCanUnLock((MessageKind)msg.messageid);			

            gameall.CurOutTime = Tool.GenerateTimeStamp_Int64(System.DateTime.Now);
			
            Packet pkk = new Packet(msg.bt);//收包
			
            DisPatch.DisPatchRet((MessageKind)msg.messageid, pkk);
			
            // Receiving a kind disarms its timeout after the handler has run.
            OnRecvMsg((MessageKind)msg.messageid);
			
            msg.Dispose();

        }
        return;
    }
}
