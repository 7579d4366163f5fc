/*
 * Schedules a story dialogue after a stage event, plays each story ID at most once per user, and
 * runs the follow-up action when the dialogue closes. ShowChapterTalk looks up the story ID and
 * delay for a trigger point, records the ID as played in PlayerPrefs, and arms a countdown. The
 * owner must call Update every frame so the countdown can start ShowTalk, which calls OnTalkFinish
 * back. OnTalkFinish later sends the pass ID, hero list and byte payload that ShowChapterTalk
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class CSChapterTalk
{
    public UInt32 mCustomID;
    public UInt32 mIsFirst;
    public UInt32 mEctypeID;
    public UInt32 mEctypeAbility;
    public UInt32 mTalkTrigger;
}

public class ChapterHeroTalK
{
    public static ChapterHeroTalK m_ChapterHeroTalK;
    public List<CSChapterTalk> mCSChapterTalklist = new List<CSChapterTalk>();
    /// <summary>
    /// A negative countdown means idle; Update acts only while the value is positive.
    /// </summary>
    private const float m_cfFinalTriggDelayTm = -1f;
    private float m_fFinalTriggDelayTm = m_cfFinalTriggDelayTm;
    public int mGropID;
    public UInt32 m_StrIsFirst;
    public TalkTriggerPoint mTriggerPoint;

    private int mTalkID;
    private int[] mGetHeroList;
    private byte[] mbyets;
    private int mPassID;

    public static ChapterHeroTalK Instance()
    {
        if (null == m_ChapterHeroTalK)
            m_ChapterHeroTalK = new ChapterHeroTalK();

        return m_ChapterHeroTalK;
    }
    /// <summary>
    /// 益智狩猎场的一关结束后，显示剧情对话
    /// </summary>
    /// <param name="PassID">章节ID</param>
    /// <param name="TriggerPoint">触发点</param>
    public bool ShowChapterTalk(int PassID, TalkTriggerPoint TriggerPoint, int GropID,int[] GetHeroList, byte[] byets)
    {
        mPassID = PassID;
        mGetHeroList = GetHeroList;
        mbyets = byets;
        CData_EctypeStoryCfg_Element ele = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (ele.GetError())
        {
            return false;
        }


        // The trigger point's enum value indexes both the story ID array and the delay array.
        int iStoryID = ele.m_TalkTrigger1[(int)TriggerPoint];
        if (iStoryID < 1) //-1 or 0 没有触发点
        {
            return false;
        }
		float delayTime = ele.m_TalkDelayTime1[(int)TriggerPoint];

        mGropID = GropID;
        mTalkID = iStoryID;
        /*
         * 从本地读取剧情文件的id集合，与当前要显示的id进行比较
         * 如果已经存在了，则不播放。这样做的目的是使某一段剧情只播放一次，无论本地数据怎么操作，始终保证播放一次
         * 
        **/

        string strKey = JsonHashIDs.chapterTalk + UnitySystemConf.SystemData.uID;
        string strVal = PlayerPrefs.GetString(strKey);

        bool bHasAlreadyPlay = false;
        // Played IDs are kept as one '/'-terminated list per user, e.g. "12/35/". Whole tokens are
        // compared, so 5 does not match 35.
        if (!string.IsNullOrEmpty(strVal))
        {
            string[] s = strVal.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string temp in s)
            {
                if (temp == iStoryID.ToString())
                {
                    bHasAlreadyPlay = true;
                    break;
                }
            }
        }

        if (!bHasAlreadyPlay)
        {
            // The ID is recorded as played before the dialogue actually runs.
            PlayerPrefs.SetString(strKey, strVal + iStoryID + "/");
        }

        if (!bHasAlreadyPlay)
        {
            mTriggerPoint = (TalkTriggerPoint)TriggerPoint;
            // A zero or negative delay becomes 0.1 s, because Update only counts down a positive
            // value.
            if (delayTime <= 0)
            {
                m_fFinalTriggDelayTm = 0.1f;
            }
            else
            {
                m_fFinalTriggDelayTm = delayTime;
            }
            return true;
        }
        else
        {
            this.mTriggerPoint = TalkTriggerPoint.None;
            return false;
        }
    }

    /// <summary>
    /// 一个关卡对话结束后
    /// </summary>
    public void OnTalkFinish(int id)
    {
        if (TalkTriggerPoint.OverChapter == mTriggerPoint)
        {

            MapFrame leader = Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame;
			if (leader.m_Leader)
			{
				leader.m_Leader.run2NextGrid(mGropID);
			}
        }
        else if (TalkTriggerPoint.BeforeGo == mTriggerPoint)
        {
            Mgr.RPC.Remote.battleBegin(mbyets, 0, this.mPassID, (byte)Mgr.Prop.WorldMap.SelHeroID, (byte)Mgr.Prop.WorldMap.Achieve);
			AchievementFrame.SaveAttackHeroAbilityMaxValue (mGetHeroList);
		}
		mTriggerPoint = TalkTriggerPoint.None;
		m_fFinalTriggDelayTm = 0;
	}
	
	public void Update ()
	{
		if(m_fFinalTriggDelayTm > 0)
		{
			// Dividing by timeScale turns scaled deltaTime back into real seconds. Nothing is
			// counted while timeScale is 0.
			if(UnityEngine.Time.timeScale > 0)
				m_fFinalTriggDelayTm -= UnityEngine.Time.deltaTime/UnityEngine.Time.timeScale;
			if(m_fFinalTriggDelayTm <= 0)
			{			
				// This fires once: the timer is now at or below zero, and OnTalkFinish later sets
				// it to 0.
				ShowTalk.Instance.Start (mTalkID, new ShowTalk.OnTalkFinish (OnTalkFinish));
			}
		}
	}
}
