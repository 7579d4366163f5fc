/*
 * Keeps the player's mail in four in-memory lists, split by kind (common mail or war report) and
 * by whether the entry is one that gets persisted on the client. Callers reach it through the
 * lazily created single instance. The lists are static but are only allocated by the private
 * constructor, so GetInstance must run before any other member is used. StoreSavedMailToClient
 * writes a saved list to JSON storage under a key that includes the current user ID.
 * GetSavedMailFromClient reads that list back, drops expired entries and re-adds the rest through
 * the same Add methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 邮件管理类，
/// </summary>
public class CMailMgr
{
    /// <summary>
    /// Created on the first GetInstance call and reused after that.
    /// </summary>
    private static CMailMgr m_Instnce = null;
    public static CMailMgr GetInstance()
    {
        if (m_Instnce == null)
        {
            m_Instnce = new CMailMgr();
        }
        return m_Instnce;
    }

    /// <summary>
    /// Allocates the four static lists; a second instance would replace them, but only GetInstance
    /// constructs one.
    /// </summary>
    private CMailMgr()
    {
        m_SavedMail = new List<CMail>();
        m_UnSavedMail = new List<CMail>();
        m_SavedWarReport = new List<CMail>();
        m_UnSavedWarReport = new List<CMail>();
    }

    public enum MailType
    {
        CommonMail,
        WarReport
    }

    /// <summary>
    /// Only the saved lists are written by StoreSavedMailToClient; the unsaved lists live in memory
    /// only.
    /// </summary>
    private static List<CMail> m_SavedMail;
    private static List<CMail> m_UnSavedMail;
    private static List<CMail> m_SavedWarReport;
    private static List<CMail> m_UnSavedWarReport;

    /// <summary>
    /// 添加已存储的邮件
    /// </summary>
    public void AddSavedMail(CMail cm)
    {
        // The duplicate check here uses List.Contains, which compares with the type's Equals, not
        // with the mail ID used by AddUnSavedMail.
        if (!m_SavedMail.Contains(cm))
        {
            m_SavedMail.Add(cm);
        }
    }

    /// <summary>
    /// 添加未存取的邮件
    /// </summary>
    public void AddUnSavedMail(CMail cm)
    {
        // 给新出的邮件做去重处理
        for (int i = 0; i < m_UnSavedMail.Count; i++)
        {
            // A mail whose ID is already queued is dropped, so receiving the same mail twice keeps
            // only the first copy.
            if (m_UnSavedMail[i].m_uiMailID == cm.m_uiMailID)
            {
                return;
            }
        }
        m_UnSavedMail.Add(cm);
    }

    /// <summary>
    /// 删除已存储的邮件
    /// </summary>
    public void DelSavedMail(CMail cm)
    {
        // Remove takes out only the first entry that Equals matches.
        if (m_SavedMail.Contains(cm))
        {
            m_SavedMail.Remove(cm);
        }
    }

    /// <summary>
    /// 删除未存取的邮件
    /// </summary>
    public void DelUnSavedMail(CMail cm)
    {
        if (m_UnSavedMail.Contains(cm))
        {
            m_UnSavedMail.Remove(cm);
        }
    }

    /// <summary>
    /// 增加已存储的军事战报
    /// </summary>
    public void AddSavedWarReport(CMail cm)
    {
        if (!m_SavedWarReport.Contains(cm))
        {
            m_SavedWarReport.Add(cm);
        }
    }

    /// <summary>
    /// 增加未存取的军事战报
    /// </summary>
    public void AddUnSavedWarReport(CMail cm)
    {
        // 给新出的邮件做去重处理
        for (int i = 0; i < m_UnSavedWarReport.Count; i++)
        {
            // Same ID-based de-duplication as AddUnSavedMail, applied to war reports.
            if (m_UnSavedWarReport[i].m_uiMailID == cm.m_uiMailID)
            {
                return;
            }
        }
        m_UnSavedWarReport.Add(cm);
    }

    /// <summary>
    /// 删除已存储的军事战报
    /// </summary>
    public void DelSavedWarReport(CMail cm)
    {
        if (m_SavedWarReport.Contains(cm))
        {
            m_SavedWarReport.Remove(cm);
        }
    }

    /// <summary>
    /// 删除未存取的军事战报
    /// </summary>
    public void DelUnSavedWarReport(CMail cm)
    {
        if (m_UnSavedWarReport.Contains(cm))
        {
            m_UnSavedWarReport.Remove(cm);
        }
    }

    /// <summary>
    /// 将已存储的邮件是否已读设置为true
    /// </summary>
    public void SetSavedMailToRead(CMail cm)
    {
        // Matches by mail ID rather than by reference, so a different CMail object with the same
        // ID still marks the stored entry; every entry with that ID is marked.
        for (int i = 0; i < m_SavedMail.Count; i++)
        {
            if (m_SavedMail[i].m_uiMailID == cm.m_uiMailID)
            {
                m_SavedMail[i].m_bIsRead = true;
            }
        }
    }

    /// <summary>
    /// 获取已存储的邮件列表
    /// </summary>
    public List<CMail> GetSavedMail()
    {
        // Returns the live list, not a copy, so changes made by the caller alter the manager's
        // state.
        return m_SavedMail;
    }

    /// <summary>
    /// 获取未存储的邮件列表
    /// </summary>
    public List<CMail> GetUnSavedMail()
    {
        return m_UnSavedMail;
    }

    /// <summary>
    /// 军事相关：获取已近存储的军事战报列表
    /// </summary>
    public List<CMail> GetSavedWarReport()
    {
        return m_SavedWarReport;
    }

    /// <summary>
    /// 军事相关：获取未存储的军事战报列表
    /// </summary>
    public List<CMail> GetUnSavedWarReport()
    {
        return m_UnSavedWarReport;
    }

    /// <summary>
    /// 将邮件存储到客户端
    /// </summary>
    public void StoreSavedMailToClient(MailType mt)
    {
        string jsonString = null;
        string keyName = null;
        switch (mt)
        {
            case MailType.CommonMail:
                // The whole saved list is serialised each time and replaces what was stored under
                // the key.
                jsonString = LitJson.JsonMapper.ToJson(m_SavedMail);
                // The key joins a fixed prefix with the user ID, so each account on the device has
                // its own stored mail.
                keyName = JsonHashIDs.sysMail + UnitySystemConf.SystemData.uID;
                break;
            case MailType.WarReport:
                jsonString = LitJson.JsonMapper.ToJson(m_SavedWarReport);
                keyName = JsonHashIDs.warReport + UnitySystemConf.SystemData.uID;
                break;
        }
        JsonMgr.SetJsonData(keyName, JsonMgr.StringToJsonData(jsonString));
    }

    /// <summary>
    /// 主动向服务器请求新邮件请求
    /// </summary>
    public void ReqNewMail()
    {
        // Sends an empty get-mail request; the method adds nothing to the lists itself.
        CSMsgReqGetMail req = new CSMsgReqGetMail();

        object[] param = { req };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_GET_MAIL, param);
    }


    /// <summary>
    /// 将邮件从客户端存储中取出来
    /// </summary>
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

        // No stored data for this user and type means there is nothing to restore.
        if (jd == null)
        {
            return;
        }

        LitJson.JsonData jdSavedMail = null;

        // The stored entry keeps the serialised list as a string under "value", which is parsed
        // again into a JSON array.
        jdSavedMail = LitJson.JsonMapper.ToObject(jd["value"].ToString());


        for (int i = 0; i < jdSavedMail.Count; i++)
        {
            // 邮件有保存期限，到期后则从客户端删除，不显示在邮箱中
            uint uiCreateTime = Convert.ToUInt32(jdSavedMail[i]["m_uiCreateTime"].ToString());
            uint uiLiveTime = Convert.ToUInt32(jdSavedMail[i]["m_uiLiveTime"].ToString());
            DateTime dtNow = new DateTime(1970, 1, 1);
            // Seconds since 1970 are taken from the local clock. An entry is skipped when its
            // creation time plus lifetime is below that value: created at 1000 with lifetime 500
            // and now at 1600 gives 1500 < 1600, so it is dropped.
            double dbSeconds = (System.DateTime.Now.Subtract(dtNow)).TotalSeconds;
            if (uiCreateTime + uiLiveTime < dbSeconds)
            {
                continue;
            }

            CMail cm = new CMail();
            cm.m_uiMailID = Convert.ToUInt32(jdSavedMail[i]["m_uiMailID"].ToString());
            cm.m_bIsRead = Convert.ToBoolean(jdSavedMail[i]["m_bIsRead"].ToString());
            cm.m_iBattleMoney = Convert.ToInt32(jdSavedMail[i]["m_iBattleMoney"].ToString());
            cm.m_iCoinMoney = Convert.ToInt32(jdSavedMail[i]["m_iCoinMoney"].ToString());
            cm.m_iDiamondMoney = Convert.ToInt32(jdSavedMail[i]["m_iDiamondMoney"].ToString());
            cm.m_iMedalMoney = Convert.ToInt32(jdSavedMail[i]["m_iMedalMoney"].ToString());
            cm.m_szContent = jdSavedMail[i]["m_szContent"].ToString();
            cm.m_szTitle = jdSavedMail[i]["m_szTitle"].ToString();
            cm.m_uiCreateTime = Convert.ToUInt32(jdSavedMail[i]["m_uiCreateTime"].ToString());
            // The item arrays are rebuilt with three zero entries; item IDs and counts are not
            // read back from storage.
            cm.m_uiItemID = new uint[3];
            cm.m_usItemNum = new ushort[3];
            cm.m_uiItemID[0] = 0;
            cm.m_uiItemID[1] = 0;
            cm.m_usItemNum[0] = 0;
            cm.m_usItemNum[1] = 0;
            cm.m_usItemNum[2] = 0;
            cm.m_uiLiveTime = Convert.ToUInt32(jdSavedMail[i]["m_uiLiveTime"].ToString());
            cm.m_uirecverID = Convert.ToUInt32(jdSavedMail[i]["m_uirecverID"].ToString());
            cm.m_uiSenderID = Convert.ToUInt32(jdSavedMail[i]["m_uiSenderID"].ToString());
            cm.m_uiUserID = Convert.ToUInt32(jdSavedMail[i]["m_uiUserID"].ToString());

            // Goes through the Add methods so their Contains check also applies to restored
            // entries.
            switch (mt)
            {
                case MailType.CommonMail:
                    AddSavedMail(cm);
                    break;
                case MailType.WarReport:
                    AddSavedWarReport(cm);
                    break;
            }
        }
    }

    /// <summary>
    /// 删除所有邮件
    /// </summary>
    public void DelAllMail()
    {
        // Clears in place, so lists already handed out by the getters also become empty.
        m_SavedMail.Clear();
        m_SavedWarReport.Clear();
        m_UnSavedMail.Clear();
        m_UnSavedWarReport.Clear();        
    }

}
