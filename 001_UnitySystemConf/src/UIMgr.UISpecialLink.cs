/*
 * Holds one remembered frame id and resets it to UNKNOWN once the item-compound link is followed
 * by battle-main or item-info.
 */
using UnityEngine;

//记载界面的特殊操作类
internal class UISpecialLink
{
	//特殊变量存储
	public static FrameID frameId = FrameID.UNKNOWN;
	
	
	//这个函数实际上是重置相互的跳转link list lastframe信息
	public static void ReUpdateLink(FrameID id)
	{
		if(frameId == FrameID.UNKNOWN)
			return;
		
		switch(frameId)
		{
			case FrameID.FRAME_ITEMCOMPOUND:
				if(FrameID.FRAME_BATTELMAIN == id ||
					FrameID.FRAME_ITEMINFO == id )
				{
					frameId = FrameID.UNKNOWN;
				}
			break;
		}
	}
}
