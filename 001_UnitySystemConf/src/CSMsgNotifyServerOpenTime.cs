/*
 * Handles the open-time notice. It stores the time in SystemData, then stores the open-day count
 * from CTools. After that it refreshes the city festival display and the activity panel's end
 * time. Serialize writes nothing.
 */
using UnityEngine;

class CSMsgNotifyServerOpenTime : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        UnitySystemConf.SystemData.m_uiOpenServerTime = pack.GetUInt();
        
        int diffDays = CTools.Instance().GetOpenServerDayNums();
        UnitySystemConf.SystemData.m_iOpenServerDayNum = diffDays;
        UI_CityMainLogic.Instance().ShowFestivalActivity();
       
        
		//刷新节日活动倒计时
		Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).GetEndTime();
    }
};
