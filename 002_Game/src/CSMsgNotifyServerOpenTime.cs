/*
 * On receipt, stores the server open time, then derives the open-day count through CTools after
 * that time is set, and then refreshes festival activity and activity end-time UI.
 */
using ProtoCmd;
using UnityEngine;

class CSMsgNotifyServerOpenTime : Wrapper
{
	public CSMsgNotifyServerOpenTime()
	{
	}
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		UnitySystemConf.SystemData.m_uiOpenServerTime = pack.GetUInt();
		int dayNum = CTools.Instance().GetOpenServerDayNums();
		UnitySystemConf.SystemData.m_iOpenServerDayNum = dayNum;

		UI_CityMainLogic.Instance().ShowFestivalActivity();

		//活动结束时间
		Mgr.UI.GetPanel<UI_Activity_Dlg>(FrameID.UI_Activity).GetEndTime();
	}
}
