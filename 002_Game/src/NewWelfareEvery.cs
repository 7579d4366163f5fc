/*
 * Requests an activity shop's data by shop ID byte and applies the reply to the shared
 * SystemData.m_ActShopListInfo list. Each reply record is a shop ID byte, a byte count, then that
 * many ushort buy counts.
 */
using System; 
using System.Collections.Generic; 
using UnitySystemConf;



class CSMsgRequestActShopInfo :  Wrapper
{
	public byte m_ucShopID;
		
	public CSMsgRequestActShopInfo()
	{
	}
	
	public override void Serialize (Packet pack)
	{
		pack.PutByte(m_ucShopID);
	}
	
	public override void UnSerialize(Packet pack)
	{
	}
}
class CCSMsgResponseActShopInfo :  Wrapper
{
	public CCSMsgResponseActShopInfo()
	{
	}

	public override void Serialize (Packet pack)
	{
	}

	public override void UnSerialize(Packet pack)
	{
		int num=pack.GetByte();
		// A single-record reply merges into a non-empty list; num 1 with an empty list, and any
		// other num, take the rebuild branch, so num 0 just empties the list.
		if(num==1 && SystemData.m_ActShopListInfo.Count!=0)//一个
		{
			SystemData.ActShopInfo newInfo=new SystemData.ActShopInfo();
			newInfo.m_ucShopID=pack.GetByte();
			int cnt=pack.GetByte();
			List<ushort> vecInfo=new List<ushort>();
		    for (int i=0;i<cnt;i++)
		    {
		    	vecInfo.Add(pack.GetUShort());
		    }
		    newInfo.m_BuyCnt=vecInfo;
			bool isHava=false;
			for(int i=0;i<SystemData.m_ActShopListInfo.Count;i++)
			{
				if(newInfo.m_ucShopID==SystemData.m_ActShopListInfo[i].m_ucShopID)
				{
					isHava=true;
					for(int j=0;j<newInfo.m_BuyCnt.Count;j++)
					{
						if(i<SystemData.m_ActShopListInfo.Count){
						   // Copies counts by index into the existing shop's list, which must be
						   // at least as long as the incoming one.
						   SystemData.m_ActShopListInfo[i].m_BuyCnt[j]=newInfo.m_BuyCnt[j];
						}
					}
					break;
				}
			}
			if(!isHava)
			{
				SystemData.m_ActShopListInfo.Add(newInfo);
			}
		}
		else//多个
		{
			SystemData.m_ActShopListInfo.Clear();
			for (int i=0;i<num;i++)
			{
				SystemData.ActShopInfo newInfo=new SystemData.ActShopInfo();
				List<ushort> vecInfo=new List<ushort>();
				newInfo.m_ucShopID=pack.GetByte();
				byte cnt=pack.GetByte();
				for (int j=0;j<cnt;j++)
				{
					vecInfo.Add(pack.GetUShort());
				}
				newInfo.m_BuyCnt=vecInfo;
				SystemData.m_ActShopListInfo.Add(newInfo);
			}
		}
	}
}
