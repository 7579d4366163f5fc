/*
 * Keeps the client's mail and war-report lists: one saved and one unsaved list for each kind.
 * Callers reach the single instance through GetInstance, add or remove entries, and read the live
 * lists back. StoreSavedMailToClient writes a saved list to JsonMgr under a key made of a per-kind
 * prefix plus the account uID. GetSavedMailFromClient reads that key back, drops expired entries
 * and re-adds the rest through the saved Add methods. DelAllMail empties all four lists.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class CMailMgr
{
    /// <summary>
    /// The lists below are static but are only allocated by the private constructor, so they exist
    /// once GetInstance has run.
    /// </summary>
    static private CMailMgr m_Instnce;

    public enum MailType
    {
        CommonMail,
        WarReport,
    }

    //服务器邮件列表
    static private List<CMail> m_SavedMail;
    //客户端已读但未保存邮件
    static private List<CMail> m_UnSavedMail;

    /// <summary>
    /// War reports keep the same saved and unsaved split as common mail, in separate lists.
    /// </summary>
    static private List<CMail> m_SavedWarReport;
    static private List<CMail> m_UnSavedWarReport;
    

    private CMailMgr()
    {
        m_SavedMail = new List<CMail>();
        m_UnSavedMail = new List<CMail>();
        m_SavedWarReport = new List<CMail>();
        m_UnSavedWarReport = new List<CMail>();
    }
    static public CMailMgr GetInstance()
    {
        if (m_Instnce == null)
        {
            m_Instnce = new CMailMgr();
        }
        return m_Instnce;
    }


    
    /// <summary>
    /// The duplicate check uses List.Contains, which compares with CMail's Equals, while
    /// AddUnSavedMail matches on m_uiMailID instead.
    /// </summary>
    public void AddSavedMail(CMail cm)
    {
        if (!m_SavedMail.Contains(cm))
        {
            m_SavedMail.Add(cm);
        }
        return;
    }
    /// <summary>
    /// Drops the new mail if an unsaved entry already has the same m_uiMailID, so the first entry
    /// with that ID stays and is not replaced.
    /// </summary>
    public void AddUnSavedMail(CMail cm)
    {
        for (int i = 0; i < m_UnSavedMail.Count; i++)
        {
            if (m_UnSavedMail[i].m_uiMailID == cm.m_uiMailID)
            {
                return;
            }
        }
        m_UnSavedMail.Add(cm);
        return;
    }

    /// <summary>
    /// Removes the first entry equal to cm and does nothing when none matches.
    /// </summary>
    public void DelSavedMail(CMail cm)
    {
        if (m_SavedMail.Contains(cm))
        {
            m_SavedMail.Remove(cm);
        }
        return;
    }
    public void DelUnSavedMail(CMail cm)
    {
        if (m_UnSavedMail.Contains(cm))
        {
            m_UnSavedMail.Remove(cm);
        }
        return;
    }


    public void AddSavedWarReport(CMail cm)
    {
        if (!m_SavedWarReport.Contains(cm))
        {
            m_SavedWarReport.Add(cm);
        }
        return;
    }
    /// <summary>
    /// Same rule as AddUnSavedMail: a war report whose m_uiMailID is already present is ignored.
    /// </summary>
    public void AddUnSavedWarReport(CMail cm)
    {
        for (int i = 0; i < m_UnSavedWarReport.Count; i++)
        {
            if (m_UnSavedWarReport[i].m_uiMailID == cm.m_uiMailID)
            {
                return;
            }
        }
        m_UnSavedWarReport.Add(cm);
        return;
    }
    public void DelSavedWarReport(CMail cm)
    {
        if (m_SavedWarReport.Contains(cm))
        {
            m_SavedWarReport.Remove(cm);
        }
        return;
    }
    public void DelUnSavedWarReport(CMail cm)
    {
        if (m_UnSavedWarReport.Contains(cm))
        {
            m_UnSavedWarReport.Remove(cm);
        }
        return;
    }

    /// <summary>
    /// Matches by m_uiMailID, so cm need not be the stored object itself, and every matching entry
    /// is marked; an unknown ID changes nothing.
    /// </summary>
    public void SetSavedMailToRead(CMail cm)
    {
        for (int i = 0; i < m_SavedMail.Count; i++)
        {
            if (m_SavedMail[i].m_uiMailID == cm.m_uiMailID)
            {
                m_SavedMail[i].m_bIsRead = true;
            }
        }
    }
    /// <summary>
    /// Returns the live list, not a copy, so changes made by callers change the manager's state and
    /// what StoreSavedMailToClient writes.
    /// </summary>
    public List<CMail> GetSavedMail()
    {
        return m_SavedMail;
    }
    public List<CMail> GetUnSavedMail()
    {
        return m_UnSavedMail;
    }


    public List<CMail> GetSavedWarReport()
    {
        return m_SavedWarReport;
    }
    public List<CMail> GetUnSavedWarReport()
    {
        return m_UnSavedWarReport;
    }

    /// <summary>
    /// Serialises the whole saved list of the given kind with LitJson and stores it under prefix
    /// plus uID, so each account uID has its own key; unsaved lists are not stored.
    /// </summary>
    public void StoreSavedMailToClient(MailType mt)
    {
        string strJson = null;
        string strkey = null;
        switch (mt)
        {
            case MailType.CommonMail:
                strJson = LitJson.JsonMapper.ToJson(m_SavedMail);
                strkey = JsonHashIDs.sysMail + UnitySystemConf.SystemData.uID;
                break;
            case MailType.WarReport:
                strJson = LitJson.JsonMapper.ToJson(m_SavedWarReport);
                strkey = JsonHashIDs.warReport + UnitySystemConf.SystemData.uID;
                break;
        }

        JsonMgr.SetJsonData(strkey, JsonMgr.StringToJsonData(strJson));
    }

    //获取新增加的邮件
    public void ReqNewMail()
    {
        CSMsgReqGetMail csReqGetMail = new CSMsgReqGetMail();
        // Sends an empty CSMsgReqGetMail with message code 1152; this method does not touch the
        // local lists.
        AppInvoker.CallServer(1152, csReqGetMail);
    }
    //加载到没有删除的邮件
    public void GetSavedMailFromClient(MailType mt)
    {
        LitJson.JsonData jd = null;
        switch (mt)
        {
            case MailType.CommonMail:
                jd = JsonMgr.GetJsonData(JsonHashIDs.sysMail + UnitySystemConf.SystemData.uID);
                break;
            case MailType.WarReport:
                jd = JsonMgr.GetJsonData(JsonHashIDs.warReport + UnitySystemConf.SystemData.uID);
                break;
        }
        // With no stored data for this account and kind, the lists stay as they are.
        if (jd == null)
        {
            return;
        }
        LitJson.JsonData jsonMailInfo = null;
        // The stored entry keeps the serialised list as a string under "value", so that string is
        // parsed a second time into a JSON array.
        jsonMailInfo = LitJson.JsonMapper.ToObject(jd["value"].ToString());

        for (int i = 0; i < jsonMailInfo.Count; i++)
        {
            uint uiCreateTime = Convert.ToUInt32(jsonMailInfo[i]["m_uiCreateTime"].ToString());
            uint uiLiveTime = Convert.ToUInt32(jsonMailInfo[i]["m_uiLiveTime"].ToString());

            DateTime dt = new DateTime(1970, 1, 1);
            // Skips mail whose lifetime has ended, in seconds since the code's 1970 base: created
            // at 1000 with live time 600, it expires at 1600, so it is dropped at 1700 and kept at
            // 1500.
            if (uiCreateTime + uiLiveTime < (DateTime.Now.Subtract(dt)).TotalSeconds)
            {
                continue;
            }

            CMail cml = new CMail();
            cml.m_uiMailID = Convert.ToUInt32(jsonMailInfo[i]["m_uiMailID"].ToString());
            cml.m_bIsRead = Convert.ToBoolean(jsonMailInfo[i]["m_bIsRead"].ToString());
            cml.m_iBattleMoney = Convert.ToInt32(jsonMailInfo[i]["m_iBattleMoney"].ToString());
            cml.m_iCoinMoney = Convert.ToInt32(jsonMailInfo[i]["m_iCoinMoney"].ToString());
            cml.m_iDiamondMoney = Convert.ToInt32(jsonMailInfo[i]["m_iDiamondMoney"].ToString());
            cml.m_iMedalMoney = Convert.ToInt32(jsonMailInfo[i]["m_iMedalMoney"].ToString());
            cml.m_szContent = (jsonMailInfo[i]["m_szContent"].ToString());
            cml.m_szTitle = (jsonMailInfo[i]["m_szTitle"].ToString());
            cml.m_uiCreateTime = Convert.ToUInt32(jsonMailInfo[i]["m_uiCreateTime"].ToString());
            // Item attachments are not read from storage; each loaded mail gets three item slots
            // set to zero.
            cml.m_uiItemID = new uint[3];
            cml.m_usItemNum = new ushort[3];
            {
                for (int j = 0; j < 3; j++)
                {
                    cml.m_uiItemID[j] = 0;
                    cml.m_usItemNum[j] = 0;
                }
            }

            cml.m_uiLiveTime = Convert.ToUInt32(jsonMailInfo[i]["m_uiLiveTime"].ToString());
            cml.m_uirecverID = Convert.ToUInt32(jsonMailInfo[i]["m_uirecverID"].ToString());
            cml.m_uiSenderID = Convert.ToUInt32(jsonMailInfo[i]["m_uiSenderID"].ToString());
            cml.m_uiUserID = Convert.ToUInt32(jsonMailInfo[i]["m_uiUserID"].ToString());

            // Going through the Add methods means an entry already in the saved list, by equality,
            // is not added twice.
            switch (mt)
            {
                case MailType.CommonMail:
                    AddSavedMail(cml);
                    break;
                case MailType.WarReport:
                    AddSavedWarReport(cml);
                    break;
            }

        }

    }
    /// <summary>
    /// Clears the lists in place, so references handed out earlier by the getters now see empty
    /// lists.
    /// </summary>
    public void DelAllMail()
    {
        m_SavedMail.Clear();
        m_SavedWarReport.Clear();
        m_UnSavedMail.Clear();
        m_UnSavedWarReport.Clear();
    }
}
