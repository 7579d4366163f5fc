/*
 * Drives a two-tab activity panel: tab 1 is a server-fed ranking list, and tab 2 is a list of
 * achievement stages built from CData_Achievement and the shared SystemData.achievesInfo.
 * RefreshView runs ShowUI, which sets the tab labels, reopens the current tab and refreshes the
 * achievement red dot, then CalTime1s writes the countdown to dt_End that GetEndTime computed.
 * Opening tab 1 sends SendGetActiveMsg, and ReceiveMsgRank stores the reply and fills the 50
 * pooled rows that LoadRankUI prebuilds. Each row's reward icons sit in m_dicRankRewardItemInfos
 * under keys rank*100 + group + slot. While open, the panel hides the resource bar and shifts its
 * eight anchors for screen adaptation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_Activity_Dlg : UIBasePanel
{
	public UI_ActivityUI m_UIInfo;
	/// <summary>
	/// Selected tab: 1 shows the ranking list and 2 the achievements. ShowUI only reopens a tab for
	/// these two values.
	/// </summary>
	public int m_nCurActType = 1;
	public int m_nCurAchievementType;
	public int m_nCurRankType;
	public uint m_uiCurRankValue;
	public List<GameObject> m_ActInfoList = new List<GameObject>();
	public List<GameObject> m_RankInfoList = new List<GameObject>();
	/// <summary>
	/// Pooled reward icons for the ranking rows, keyed rank*100 + 10 + slot for the first group and
	/// rank*100 + 20 + slot for the second. For example, rank 3 slot 2 gives 312 and 322.
	/// </summary>
	public Dictionary<int, GameObject> m_dicRankRewardItemInfos = new Dictionary<int, GameObject>();
	/// <summary>
	/// Stays at DateTime's default value until GetEndTime finds a rank table entry.
	/// </summary>
	private System.DateTime dt_End = new System.DateTime ();
	private float fTimeTemp = 0f;
	/// <summary>
	/// Format string for the countdown label, read in InitView. While it is empty, CalTime1s leaves
	/// the label untouched.
	/// </summary>
	private string strTimeF = string.Empty;
	private bool bLoading = false;
	private bool bInitScreenAdapt = false;
	private Vector3 m_TopVec3;
	private Vector3 m_TopLeftVec3;
	private Vector3 m_TopRightVec3;
	private Vector3 m_BottomVec3;
	private Vector3 m_BottomLeftVec3;
	private Vector3 m_BottomRightVec3;
	private Vector3 m_LeftVec3;
	private Vector3 m_RightVec3;
	/// <summary>
	/// Icons created by ShowItem for RefRankInfo rows. The tab 1 click destroys and clears them.
	/// </summary>
	private List<GameObject> ItemList = new List<GameObject>();
	/// <summary>
	/// Ranking data keyed by 1-based rank position, which is the key RefRankList looks up as i + 1.
	/// </summary>
	public Dictionary< int, UnitySystemConf.SystemData.PlayerActivityRankInfo> m_PlayerInfos = new Dictionary< int, UnitySystemConf.SystemData.PlayerActivityRankInfo >();
	
	public UI_Activity_Dlg( FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):
	base( id,resName,impower )
	{
	}
	
	/// <summary>
	/// Hides the resource bar while this panel is open. DeActive shows it again.
	/// </summary>
	public override void Active( object arg )
	{
		base.Active( arg );
        Mgr.UI.DeActive( FrameID.FRAME_RESOURCEBAR );
	}
	
	public override void DeActive()
	{
		base.DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
		// Resets to the ranking tab so the next opening starts there.
		m_nCurActType = 1;
	}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete(); 
		// The own-rank block stays hidden until ReceiveMsgRank shows it.
		m_nCurActType = 1;
		m_UIInfo.m_GameObject_ActivityAMy.SetActive (false);
	
		int nDay = CTools.Instance().GetOpenServerDayNums();
        UnitySystemConf.SystemData.m_iOpenServerDayNum = nDay;
		// Hides every pooled reward icon so icons from an earlier ranking do not linger.
		// RefRewardItemInfo turns back on each icon it fills.
		foreach (GameObject rewardItem in m_dicRankRewardItemInfos.Values)
        {
			rewardItem.SetActive(false);
        }
    }

    public void SendGetActiveMsg()
    {
        C2SMsgReqActivityRankGetActive msg = new C2SMsgReqActivityRankGetActive();
        object[] param = new object[] { msg };
        AppInvoker.CallServer( (int)MessageKind.ID_C2S_REQ_ACTIVITYRANK_GET_ACTIVE, param );
    }
	
	public override void RefreshView()
	{
		ShowUI ();
		base.RefreshView ();
		CalTime1s ();
	}
	
	public override void Update()
	{
		base.Update ();
	}
	
	public void CalTime1s()
	{
		// The countdown text goes to this panel's label when the format string is loaded. It also
		// goes to the city main panel when that panel is active, which also refreshes
		// m_nCurRankType and shows the rank button only when the rank type is nonzero.
		string strTime = CTools.Instance ().GetCountDownText (dt_End);
		if (m_UIInfo != null && !string.IsNullOrEmpty ( strTimeF )) 
		{
			m_UIInfo.m_Label_ActivityTime.text = string.Format(strTimeF, strTime);
		}

		if (Mgr.UI.GetPanel<UI_CityMainLogic> (FrameID.FRAME_CITYMAIN).actived) 
		{
			m_nCurRankType = StaticMethod.GetOpenServerRankActType();
			Mgr.UI.GetPanel<UI_CityMainLogic> (FrameID.FRAME_CITYMAIN).RefActiveRankTime( strTime );
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).SetActiveRankBtn(m_nCurRankType != 0);
		}
	}
	
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt ();
		
		if (m_UIInfo == null)
		{
			return;
		}
		
		// Skipped when the screen is not full-screen but the camera FOV handles adaptation.
		ScreenAdapt AdaptData = GUIRoot.Instance.GetScreenAdapt ();
		if (!AdaptData.m_bUseFullScreen && AdaptData.m_bUseCameraFov)
		{
			return;
		}
		
		// The anchors' first positions are captured once, and every later call adds the offsets to
		// those saved values, so repeated calls do not pile up. For example, with deltaX 20 and
		// deltaY 10, TopLeft sits at its saved position plus (-20, 10) and Bottom at its saved
		// position plus (0, -10).
		if (!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
			m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
			m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
			m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
			m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
			m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
			m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
			m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
		}
		
		m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3 (0, AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3 (-AdaptData.m_fAdaptDeltaX, AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3 (AdaptData.m_fAdaptDeltaX, AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3 (0, -AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3 (-AdaptData.m_fAdaptDeltaX, -AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3 (AdaptData.m_fAdaptDeltaX, -AdaptData.m_fAdaptDeltaY, 0);
		m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3 (-AdaptData.m_fAdaptDeltaX, 0, 0);
		m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3 (AdaptData.m_fAdaptDeltaX, 0, 0);
	}
	
	protected override void InitView()
	{
		base.InitView ();
		// Binds the UI component and click handlers before SetScreenAdapt, which returns early
		// while m_UIInfo is null.
		m_UIInfo = FrameObj.GetComponent<UI_ActivityUI> ();
		UIEventListener.Get (m_UIInfo.m_Button_Close.gameObject).onClick = UI_Activity_OnClick_Button_Close;
		UIEventListener.Get (m_UIInfo.m_Button_Activity1.gameObject).onClick = UI_Activity_OnClick_Button_Activity1;
		UIEventListener.Get (m_UIInfo.m_Button_Activity2.gameObject).onClick = UI_Activity_OnClick_Button_Activity2;
		UIEventListener.Get (m_UIInfo.m_Button_Goto.gameObject).onClick = UI_Activity_OnClick_Button_Goto;
		UIEventListener.Get (m_UIInfo.m_Button_Get.gameObject).onClick = UI_Activity_OnClick_Button_Get;

		SetScreenAdapt();

        // If the lookup reports an error, strTimeF stays empty and the countdown label is never
        // written.
        CData_AttributeName_Element attriElem = CData_AttributeName.GetInstance().GetValue_ByIndex("ActivityTime");
		if(!attriElem.GetError())
		{
			strTimeF = attriElem.m_Name;
		}
	}
	
	private void UI_Activity_OnClick_Button_Goto(GameObject go)
	{
	}

	private void UI_Activity_OnClick_Button_Get(GameObject go)
	{
		
	}
	
	private void UI_Activity_OnClick_Button_Close(GameObject go)
	{
		DeActive();
	}
	
	/// <summary>
	/// Label keys are built from the type numbers: rank type 2 gives "Activity_Button_Rank_2". It
	/// uses whatever m_nCurRankType currently holds, set by GetEndTime, CalTime1s or
	/// ReceiveMsgRank.
	/// </summary>
	public void Init()
	{
		m_nCurAchievementType = StaticMethod.GetOpenServerActType ();
		
		string strName = "Activity_Button_Rank_" + m_nCurRankType;
		m_UIInfo.m_Label_Activity1.text = DataHelper.GetValue_ByIndex_AttributeName(strName).m_Name;
		
		strName = "Activity_Button_Ach_" + m_nCurAchievementType;
		m_UIInfo.m_Label_Activity2.text = DataHelper.GetValue_ByIndex_AttributeName(strName).m_Name;

		strName = "ActivityALevelTitle_Rank_" + m_nCurRankType;
		m_UIInfo.m_Label_ActivityALevelTitle.text = DataHelper.GetValue_ByIndex_AttributeName(strName).m_Name;
	}
	
	public void GetEndTime()
	{
		// The end time comes from the open-server time plus the m_ActivityTimeEnd of the rank
		// entry whose m_RankFront is 1. If that entry is missing, dt_End keeps its previous value.
		m_nCurRankType = StaticMethod.GetOpenServerRankActType ();
		CData_ActivityRank_Element element = CData_ActivityRank.GetInstance().GetValue_ByTypeAndRankFront(m_nCurRankType, 1);
		if(!element.GetError ())
		{
			dt_End = CTools.Instance().CalTimeEnd (UnitySystemConf.SystemData.m_uiOpenServerTime, element.m_ActivityTimeEnd);
		}
	}
	
	private void UI_Activity_OnClick_Button_Activity1(GameObject go)
	{
				
		// Destroys the icons that RefRankInfo rows created, before the list is shown again.
		for(int i = 0; i < ItemList.Count; i ++)
		{
			UnityEngine.Object.Destroy(ItemList[i]);
		}
		ItemList.Clear();
		
		m_nCurActType = 1;
		
		m_UIInfo.m_DragBox_ActivityA.SetActive(true);
		m_UIInfo.m_DragBox_ActivityB.SetActive(false);
		
		m_UIInfo.m_Background_OnActivity1.gameObject.SetActive(true);
		m_UIInfo.m_Background_OnActivity2.gameObject.SetActive(false);
		
		string strName = "Activity_Rank_"+ m_nCurRankType;
		m_UIInfo.m_Label_ActivityTitle.text = DataHelper.GetValue_ByIndex_AttributeName(strName).m_Name;
		
		// Passing the clicked button disables it, so it reads as the selected tab.
		RefState (go);
		
		var resetPos = m_UIInfo.m_Panel_ActivityA.GetComponent<UIScrollView>();
		
		if (resetPos != null) 
		{
			resetPos.ResetPosition();
		}
		
		// Each time the ranking tab is shown, it asks the server again for data. ReceiveMsgRank
		// then refreshes the rows.
		SendGetActiveMsg();
	}
	
	private void UI_Activity_OnClick_Button_Activity2(GameObject go)
	{
		m_nCurActType = 2;
		
		m_UIInfo.m_DragBox_ActivityA.SetActive(false);
		m_UIInfo.m_DragBox_ActivityB.SetActive(true);
		
		m_UIInfo.m_Background_OnActivity1.gameObject.SetActive(false);
		m_UIInfo.m_Background_OnActivity2.gameObject.SetActive(true);
		
		RefState (go);
		
		// Rebuilds the achievement rows before the title and the scroll reset.
		ShowAchievement (m_nCurAchievementType);

		string strName = "Activity_Ach_" + m_nCurAchievementType;
		m_UIInfo.m_Label_ActivityTitle.text = DataHelper.GetValue_ByIndex_AttributeName(strName).m_Name;
		
		var resetPos = m_UIInfo.m_Panel_ActivityB.GetComponent<UIScrollView>();
		
		if (resetPos != null) 
		{
			resetPos.ResetPosition();
		}
	}
	
	/// <summary>
	/// Only the current achievement type is checked, and only when it is TianTi_op or Ectype_op.
	/// achievesInfo[type - 1] holds the 0-based stage index, so the table entry is looked up by
	/// ucIndex + 1. For example, with ucIndex 2, entry 3 with m_Value 100, uiNowNum 120 and
	/// ucIsReceive 0, the result is true.
	/// </summary>
	public bool IsHasAchieveComplete()
	{
		bool bState = false;
		
		for (int i = 1; i <= UnitySystemConf.SystemData.achievesInfo.Length; i++) 
		{
			int type = i;
			
			if (type == (int)AchievementFrame.AchType.TianTi_op  || type == (int)AchievementFrame.AchType.Ectype_op ) 
			{
				
				if(type == m_nCurAchievementType)
				{
					UnitySystemConf.SystemData.AchievesInfo m_info = UnitySystemConf.SystemData.achievesInfo [i - 1];
					
					CData_Achievement_Element element = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(i, m_info.ucIndex + 1);
					if(!element.GetError ())
					{
						if(m_info.uiNowNum >= element.m_Value && m_info.ucIsReceive != 1)
						{
							bState = true;
							break;
						}
					}
				}
			}
		}
		
		return bState;
	}
	
	private void RefState(GameObject go)
	{
		var state = m_UIInfo.m_Button_Activity1.GetComponent<UIButton>();
		
		if (state != null) 
		{
			// The button of the selected tab is disabled and the other one is enabled. A go that
			// matches neither button enables both.
			state.isEnabled = go != m_UIInfo.m_Button_Activity1;
		}
		
		state = m_UIInfo.m_Button_Activity2.GetComponent<UIButton>();
		
		if (state != null) 
		{
			state.isEnabled = go != m_UIInfo.m_Button_Activity2;
		}
	}
	
	private void ShowUI()
	{
		// Init runs first so the tab labels and the title match the current types before the tab
		// handler runs.
		Init ();

		if (m_nCurActType == 1) {
			UI_Activity_OnClick_Button_Activity1 (m_UIInfo.m_Button_Activity1);
		} else if (m_nCurActType == 2) {
			UI_Activity_OnClick_Button_Activity2 (m_UIInfo.m_Button_Activity2);
		}
		
		RefAchRed ();
	}

	public void RefAchRed()
	{
		m_UIInfo.m_Sprite_ActivityPoint.gameObject.SetActive (IsHasAchieveComplete());
	}
	/// <summary>
	/// nSlkID is a 0-based stage. A stage counts as got when it lies below ucIndex, so ucIndex 3
	/// marks stages 0, 1 and 2. type must be between 1 and achievesInfo.Length.
	/// </summary>
	public bool IsHasGot(int type, int nSlkID)
	{
		UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo[type - 1];

		bool bState = nSlkID < achieveInfo.ucIndex;
		
		return bState;
	}
	
	private void AddUIListInfo(GameObject go, CData_Achievement_Element info)
	{
		var uiInfo = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityB> ();
		
		int type = info.m_Type;	
		// The table index is 1-based, and achievesInfo.ucIndex is compared against this 0-based
		// id.
		int id = info.m_Index - 1;
		
		AchievementFrame.ClientSetAchieveData(type);
		
		UnitySystemConf.SystemData.AchievesInfo achieveInfo = UnitySystemConf.SystemData.achievesInfo [type - 1];
		
		Dictionary<int, CData_Achievement_Element> srcData = CData_Achievement.GetInstance().GetValue_ByType(type);
		
		CData_Achievement_Element element = info;
		int count = srcData.Count;
		
		// When the current stage is claimed and a later stage exists, both the local achieveInfo
		// and the shared achievesInfo entry move on to the next stage with the claim flag cleared.
		if(achieveInfo.ucIsReceive == 1 && achieveInfo.ucIndex + 1 < count)
		{
			achieveInfo.ucIsReceive = 0;
            achieveInfo.ucIndex = achieveInfo.ucIndex + 1;
			UnitySystemConf.SystemData.achievesInfo [type - 1].ucIsReceive = 0;
            UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex = UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex + 1;
		}
		
		uiInfo.m_Label_ActivityBPass.text = element.m_Describe; 
		
		// Get shows when this row is the current stage and progress reaches its target. Complete
		// shows for stages below the index, and Goto shows for everything else.
		bool bState = (achieveInfo.ucIndex == id) && !(achieveInfo.uiNowNum < element.m_Value);
		bool bGotState = id < achieveInfo.ucIndex;
		
		uiInfo.m_Button_Get.SetActive (bState);
		uiInfo.m_Sprite_Complete.gameObject.SetActive (bGotState);
		uiInfo.m_Button_Goto.SetActive (!bGotState && !bState);
		
		// Once the last stage is claimed, the index cannot advance. For example, with count 5,
		// ucIndex 4 and ucIsReceive 1, this forces Complete instead of Get.
		if(achieveInfo.ucIsReceive == 1 && achieveInfo.ucIndex + 1 >= count)
		{
			uiInfo.m_Button_Get.SetActive (false);
			uiInfo.m_Sprite_Complete.gameObject.SetActive (true);
		}
		
		UIEventListener.Get (uiInfo.m_Button_Get).onClick = OnBtnGet;
		UIEventListener.Get (uiInfo.m_Button_Goto).onClick = OnBtnGoto;
		
		Dictionary<int,int> itemInfo = new Dictionary<int, int>();

		// Diamonds are only added under key 50 when positive. The later items are checked with
		// ContainsKey because Dictionary.Add throws on a duplicate key. Zero keys are kept here
		// and skipped when the icons are drawn.
		if(element.m_RewardDiamond > 0)
			itemInfo.Add (50, element.m_RewardDiamond);

		itemInfo.Add (element.m_RewardItem, element.m_RewardItemNum);
		if(!itemInfo.ContainsKey(element.m_RewardItem2))
			itemInfo.Add (element.m_RewardItem2, element.m_RewardItemNum2);
		if(!itemInfo.ContainsKey(element.m_RewardItem3))
			itemInfo.Add (element.m_RewardItem3, element.m_RewardItemNum3);
		if(!itemInfo.ContainsKey(element.m_RewardItem4))
			itemInfo.Add (element.m_RewardItem4, element.m_RewardItemNum4);

		int nIndex = 0;
		
		foreach(var kvp in itemInfo)
		{
			if(kvp.Key != 0)
			{
				var goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
				goItem.transform.parent = uiInfo.m_GameObject_ActivityBItemPos.transform;
				
				float fScale = 0.9f;
				
				goItem.transform.localScale = new Vector3(fScale, fScale, fScale);
				// nIndex counts only drawn icons, so each one sits 100 units right of the
				// previous, with no gaps for skipped zero IDs.
				goItem.transform.localPosition = new Vector3(goItem.transform.position.x + 100 * nIndex, goItem.transform.position.y, 0);
				
				goItem.SetActive(true);
				
				goItem.AddComponent<UIEquipPro>().SetItemPro(kvp.Key);
				
				goItem.GetComponent<UIEquipPro>().ShowNum(kvp.Value,true);
				
				UIEventListener.Get(goItem).onPress = IconPress;
				
				goItem.transform.FindChild ("m_name").GetComponent<UILabel> ().text = CData_Item.GetInstance ().GetValue_ByItemID (kvp.Key).m_ItemName;
				
				nIndex ++;
			}
		}
	}
	
	public void OnBtnGoto(GameObject go)
	{
		// Navigates to the area for the current achievement type, then closes this panel. Types
		// other than the two handled in Goto only close it.
		Goto (m_nCurAchievementType);
		DeActive();
	}
	
	public void Goto(int nType)
	{
		switch ((AchievementFrame.AchType)nType) 
		{
		case AchievementFrame.AchType.TianTi_op:
		{
			UI_CityMainLogic.Instance().ShowFightPlace();
			break;
		}
		case AchievementFrame.AchType.Ectype_op:
		{
			UI_CityMainLogic.Instance().OpenMissionScreen(null);
			break;
		}
		default:
		{
			break;
		}
		}
	}
	
	public void OnBtnGet(GameObject go)
	{
		// Sends the award request for the current achievement type, narrowed to a byte.
		Mgr.RPC.Remote.achieveAward((byte)m_nCurAchievementType);
	}
	
	public void IconPress(GameObject go,bool bIsPress)
	{
		// The tip shows while the icon is pressed and closes on release.
		if(bIsPress)
			ShowTip.Instance.Start (go.GetComponent<UIEquipPro> ().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		else
			ShowTip.Instance.Close();
	}
	
	/// <summary>
	/// Destroys the achievement rows. ShowRankList also calls it before building rank rows.
	/// </summary>
	private void ClearUI()
	{
		foreach (GameObject item in m_ActInfoList)
		{
			UnityEngine.Object.Destroy (item);
		}
		
		m_ActInfoList.Clear ();
	}
	
	private void ShowAchievement(int type)
	{		
		// Refreshes the client-side achievement data before the table and the index are read.
		AchievementFrame.ClientSetAchieveData(type);
		ClearUI ();
		Dictionary<int, CData_Achievement_Element> srcData = CData_Achievement.GetInstance().GetValue_ByType(type);
		int count = 0;
		// Read once before any row is built, and 0 for an empty table so achievesInfo is not
		// indexed.
		int gotIndex = srcData.Count > 0 ? UnitySystemConf.SystemData.achievesInfo[type - 1].ucIndex : 0;
		
		// Two passes over the same table: stages not yet passed come first, passed stages after
		// them, so finished tasks sink to the bottom. Building a row can move the index past a
		// claimed stage, which then stays in the first group: the second pass takes the stages
		// below the index as it was before the first. Each row is 85 units below the one before it.
		foreach(var kvp in srcData)
		{
			if(!IsHasGot(kvp.Value.m_Type, kvp.Value.m_Index - 1))
			{	
				var goInfo  = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ActivityBxx.gameObject) as GameObject;
				
				goInfo.transform.parent = m_UIInfo.m_GameObject_ActivityBPos.transform;
				
				goInfo.transform.localScale = Vector3.one;
				
				goInfo.transform.localPosition = new Vector3(0, count * - 85, 0);
				
				if(!goInfo.activeSelf)
				{
					goInfo.SetActive (true);
				}
				
				AddUIListInfo(goInfo,kvp.Value);
				count ++;
				m_ActInfoList.Add(goInfo);
			}
		}
		
		foreach(var kvp in srcData)
		{
			if(kvp.Value.m_Index - 1 < gotIndex)
			{	
				var goInfo  = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ActivityBxx.gameObject) as GameObject;
				
				goInfo.transform.parent = m_UIInfo.m_GameObject_ActivityBPos.transform;
				
				goInfo.transform.localScale = Vector3.one;
				
				goInfo.transform.localPosition = new Vector3(0, count * - 85, 0);
				
				if(!goInfo.activeSelf)
				{
					goInfo.SetActive (true);
				}
				
				AddUIListInfo(goInfo,kvp.Value);
				count ++;
				m_ActInfoList.Add(goInfo);
			}
		}
	}
	/// <summary>
	/// Replaces the stored ranking, rank type and own value. The player's own rank goes into the
	/// shared SystemData, where ShowMyRankInfo reads it. The rows only fill if LoadRankUI has
	/// already built m_RankInfoList.
	/// </summary>
	public void ReceiveMsgRank(Packet stPacket)
	{
		S2CMsgResActivityRankGetRankData result = (S2CMsgResActivityRankGetRankData)PackUtil.Unpack(typeof(S2CMsgResActivityRankGetRankData), stPacket);
		
        m_PlayerInfos = result.m_vecRankData;
		m_nCurRankType = result.m_ucRankType;
		m_uiCurRankValue = result.m_uiValue;
        UnitySystemConf.SystemData.m_iRankTempNO = result.m_ucRank;

		m_UIInfo.m_GameObject_ActivityAMy.SetActive (true);
        RefRankList();
	}
    public void LoadRankUI()
    {
        // Builds the pool only once. Later calls reuse the rows and their icons.
        if (m_RankInfoList.Count == 0)
        {
            // A temporary icon with UIEquipPro serves as the template, cloned eight times per row
            // and destroyed after the loop.
            var goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            goItem.AddComponent<UIEquipPro>();

            for (int i = 1; i <= 50; i++)
            {
                GameObject rankInfoGo = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ActivityAxx.gameObject) as GameObject;

                rankInfoGo.transform.parent = m_UIInfo.m_GameObject_ActivityAPos.transform;
                rankInfoGo.transform.localScale = Vector3.one;
                // Row i sits at y = -85 * i, so rank 1 is at -85 and rank 50 at -4250.
                rankInfoGo.transform.localPosition = new Vector3(0, i * -85, 0);
                m_RankInfoList.Add(rankInfoGo);

                UI_ActivityUI.UI_ActivityGameObject_ActivityA rankUI = rankInfoGo.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
                if (rankUI != null)
                {
                    rankUI.m_Label_ActivityARank.text = i.ToString();
                    // Ranks 1 to 3 use a sprite built by plain concatenation, such as "No001".
                    // Ranks 4 and up show the number label instead.
                    string strName = "No00" + i;
                    rankUI.m_Sprite_ActivityARankOne.spriteName = strName;

                    rankUI.m_Sprite_ActivityARankOne.gameObject.SetActive(i > 0 && i < 4);
                    rankUI.m_Label_ActivityARank.gameObject.SetActive(i >= 4);

                    InitRankRewardItem(goItem, rankUI.m_GameObject_ActivityAItemPos, rankUI.m_GameObject_ActivityAItemBigPos, i);
                }
            }

            UnityEngine.Object.Destroy(goItem);
        }
    }


    private void InitRankRewardItem(GameObject itemObj, GameObject pos1, GameObject pos2, int nRankIndex)
    {
        // Four slots per group at x = 0, 100, 200 and 300 under each anchor. The ContainsKey
        // checks mean a repeated call for the same rank leaves its new clones out of the
        // dictionary.
        Vector3 posMove = new Vector3(100, 0, 0);
        for (int i = 0; i < 4; ++i)
        {
            Vector3 vec = posMove * i;
			GameObject rewardItem = UnityEngine.Object.Instantiate(itemObj) as GameObject;
			rewardItem.transform.parent = pos1.transform;
			rewardItem.transform.localPosition = vec;
			rewardItem.transform.localScale = Vector3.one;
            int nKey = nRankIndex * 100 + 10 + i;
            if (!m_dicRankRewardItemInfos.ContainsKey(nKey))
                m_dicRankRewardItemInfos.Add(nKey, rewardItem);
        }

        for (int i = 0; i < 4; ++i)
        {
            Vector3 vec = posMove * i;
			GameObject rewardItem = UnityEngine.Object.Instantiate(itemObj) as GameObject;
			rewardItem.transform.parent = pos2.transform;
			rewardItem.transform.localPosition = vec;
			rewardItem.transform.localScale = Vector3.one;

            int nKey = nRankIndex * 100 + 20 + i;
            if (!m_dicRankRewardItemInfos.ContainsKey(nKey))
                m_dicRankRewardItemInfos.Add(nKey, rewardItem);
        }
    }

    private void RefRewardItemInfo(GameObject go, int itemId, int itemNum)
    {
        var itemPro = go.GetComponent<UIEquipPro>();

        itemPro.SetItemPro(itemId);
        // The count is shown only for a positive amount.
        itemPro.ShowNum(itemNum, itemNum > 0);
        go.SetActive(true);

        // The lambda captures itemId, so the tip shows the item last assigned to this icon.
        // Reassigning onPress replaces the earlier handler.
        UIEventListener.Get(go).onPress = (o, press) =>
        {
            if (press)
                ShowTip.Instance.Start(itemId, DescTipType.Item, go.transform, true);
            else
                ShowTip.Instance.Close();
        };
    }

    private void RefRankList()
    {
        // The own-rank block is filled first. Rows whose rank has no entry in m_PlayerInfos are
        // hidden.
        ShowMyRankInfo();

        for (int i = 0; i < m_RankInfoList.Count; ++i)
        {
            int nRealIndex = i + 1;
            if (m_PlayerInfos.ContainsKey(nRealIndex))
            {
                m_RankInfoList[i].SetActive(true);
                RefRankInfoEx(m_RankInfoList[i], m_PlayerInfos[nRealIndex], nRealIndex);
            }
            else
                m_RankInfoList[i].SetActive(false);
        }
    }
	/// <summary>
	/// Skipped entirely if a load is already running. Otherwise it builds one row per 0.01 s and
	/// stops early, clearing bLoading, if the tab switches away from 1. The first row is placed at
	/// y = 0 and gets rank 1 because count increments before RefRankInfo.
	/// </summary>
	public IEnumerator ShowRankList()
	{
		while (!bLoading) 
		{
			bLoading = true;
			
			ClearUI ();
			ShowMyRankInfo();
			
			int count = 0;
			foreach (KeyValuePair<int,UnitySystemConf.SystemData.PlayerActivityRankInfo> kvp in m_PlayerInfos)
			{
				if(m_nCurActType != 1)
				{
					bLoading = false;
					yield break;
				}
				
	            GameObject rankInfoGo = UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ActivityAxx.gameObject) as GameObject;
				rankInfoGo.transform.parent = m_UIInfo.m_GameObject_ActivityAPos.transform;
				rankInfoGo.transform.localScale = Vector3.one;

	            rankInfoGo.transform.localPosition = new Vector3(0, count * -85, 0);
				
				if (!rankInfoGo.activeSelf)
					rankInfoGo.SetActive(true);
				
				count++;
				
				RefRankInfo(rankInfoGo, kvp.Value, count);

	            yield return new WaitForSeconds(0.01f);
			}
		}

		bLoading = false;
		
		yield return null;
	}
	
    /// <summary>
    /// Fills a pooled row and its pooled icons by rank. The rank sprite and label were set once in
    /// LoadRankUI.
    /// </summary>
    private void RefRankInfoEx(GameObject go, UnitySystemConf.SystemData.PlayerActivityRankInfo info, int nRankIndex)
    {
        var uiInfo = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA>();
        if (uiInfo != null)
        {
            uiInfo.m_Label_ActivityAName.text = info.m_strName;
            uiInfo.m_Label_ActivityALevel.text = info.m_uiValue.ToString();

            uiInfo.m_GameObject_ActivityAItemPos.SetActive(true);
            uiInfo.m_GameObject_ActivityAItemBigPos.SetActive(true);

            ShowRankRewardEx(nRankIndex);
        }
    }

	/// <summary>
	/// Unlike RefRankInfoEx, this sets the rank visuals each time and creates new reward icons
	/// through ShowRankReward.
	/// </summary>
	private void RefRankInfo(GameObject go, UnitySystemConf.SystemData.PlayerActivityRankInfo info, int nRankIndex)
	{
		var uiInfo = go.GetComponent<UI_ActivityUI.UI_ActivityGameObject_ActivityA> ();
		if (uiInfo != null) 
		{
            uiInfo.m_Label_ActivityAName.text = info.m_strName;
            uiInfo.m_Label_ActivityALevel.text = info.m_uiValue.ToString();

            uiInfo.m_Label_ActivityARank.text = nRankIndex.ToString();
			
			string strName = "No00"+ nRankIndex;
			uiInfo.m_Sprite_ActivityARankOne.spriteName = strName;

            uiInfo.m_Sprite_ActivityARankOne.gameObject.SetActive(nRankIndex > 0 && nRankIndex < 4);
            uiInfo.m_Label_ActivityARank.gameObject.SetActive(nRankIndex >= 4);
			
            ShowRankReward(uiInfo.m_GameObject_ActivityAItemPos, uiInfo.m_GameObject_ActivityAItemBigPos, nRankIndex);
		}
	}
	
	private void ShowItem(GameObject parent, Dictionary<int,int> itemInfos, Vector3 posMove)
	{
		int nIndex = 0;
		foreach(var kvp in itemInfos)
		{
			if(kvp.Key != 0)
			{
				Vector3 vec = posMove * nIndex;
				GameObject goItem = StaticMethod.CreateItemIcon(kvp.Key, kvp.Value, parent, vec, 1.0f, true);
				
				ItemList.Add(goItem);
				
				nIndex++;
			}
		}
	}
	
    /// <summary>
    /// Uses the first enumerated table entry whose inclusive range [m_RankFront, m_RankAfter] holds
    /// the rank. For example, front 4 and after 10 covers rank 7. Group 1 goes to slots 10–13 and
    /// group 2 to slots 20–23.
    /// </summary>
    private void ShowRankRewardEx(int nRankIndex)
    {
        Dictionary<int, CData_ActivityRank_Element> rankList = CData_ActivityRank.GetInstance().GetValue_ByType(m_nCurRankType);
        foreach (KeyValuePair<int, CData_ActivityRank_Element> kvp in rankList)
        {
            if (nRankIndex >= kvp.Value.m_RankFront && nRankIndex <= kvp.Value.m_RankAfter)
            {
                Dictionary<int, int> itemInfo = new Dictionary<int, int>();
				if(kvp.Value.m_RewardDiamond1 > 0)
					itemInfo.Add(50, kvp.Value.m_RewardDiamond1);
				if(kvp.Value.m_RewardMoney1 > 0)
					itemInfo.Add(51, kvp.Value.m_RewardMoney1);
				
                itemInfo.Add(kvp.Value.m_RewardItem11, kvp.Value.m_RewardItemNum11);
                if (!itemInfo.ContainsKey(kvp.Value.m_RewardItem12))
                    itemInfo.Add(kvp.Value.m_RewardItem12, kvp.Value.m_RewardItemNum12);

                ShowItemEx(itemInfo, nRankIndex, 10);

                itemInfo = new Dictionary<int, int>();

				if(kvp.Value.m_RewardDiamond2 > 0)
					itemInfo.Add(50, kvp.Value.m_RewardDiamond2);
				if(kvp.Value.m_RewardMoney2 > 0)
					itemInfo.Add(51, kvp.Value.m_RewardMoney2);
				
                itemInfo.Add(kvp.Value.m_RewardItem21, kvp.Value.m_RewardItemNum21);
                if (!itemInfo.ContainsKey(kvp.Value.m_RewardItem22))
                    itemInfo.Add(kvp.Value.m_RewardItem22, kvp.Value.m_RewardItemNum22);

                ShowItemEx(itemInfo, nRankIndex, 20);

                break;
            }
        }
    }
    /// <summary>
    /// nIndex advances only for nonzero IDs, so the icons fill slots from the left. Each group has
    /// at most four entries, which matches the four slots.
    /// </summary>
    private void ShowItemEx(Dictionary<int, int> itemInfos, int nRankIndex, int Pos)
    {
        int nIndex = 0;
        foreach (var kvp in itemInfos)
        {
            if (kvp.Key != 0)
            {
                int nKey = nRankIndex * 100 + Pos + nIndex;
                if (m_dicRankRewardItemInfos.ContainsKey(nKey))
                {
                    RefRewardItemInfo(m_dicRankRewardItemInfos[nKey], kvp.Key, kvp.Value);
                }

                nIndex++;
            }
        }
    }
    /// <summary>
    /// Uses the same range match as ShowRankRewardEx, but creates new icons under the given
    /// anchors, 100 units apart, instead of reusing pooled ones.
    /// </summary>
    private void ShowRankReward(GameObject pos1, GameObject pos2, int nRankIndex)
	{
        Dictionary<int, CData_ActivityRank_Element> rankList = CData_ActivityRank.GetInstance().GetValue_ByType(m_nCurRankType);
        foreach (KeyValuePair<int, CData_ActivityRank_Element> kvp in rankList)
        {
            if (nRankIndex >= kvp.Value.m_RankFront && nRankIndex <= kvp.Value.m_RankAfter)
            {
                Dictionary<int, int> itemInfo = new Dictionary<int, int>();
				
				if(kvp.Value.m_RewardDiamond1 > 0)
					itemInfo.Add(50, kvp.Value.m_RewardDiamond1);
				if(kvp.Value.m_RewardMoney1 > 0)
					itemInfo.Add(51, kvp.Value.m_RewardMoney1);
				
                itemInfo.Add(kvp.Value.m_RewardItem11, kvp.Value.m_RewardItemNum11);
                if (!itemInfo.ContainsKey(kvp.Value.m_RewardItem12))
                    itemInfo.Add(kvp.Value.m_RewardItem12, kvp.Value.m_RewardItemNum12);

                ShowItem(pos1, itemInfo, new Vector3(100, 0, 0));

                itemInfo = new Dictionary<int, int>();
				
				if(kvp.Value.m_RewardDiamond2 > 0)
					itemInfo.Add(50, kvp.Value.m_RewardDiamond2);
				if(kvp.Value.m_RewardMoney2 > 0)
					itemInfo.Add(51, kvp.Value.m_RewardMoney2);
				
                itemInfo.Add(kvp.Value.m_RewardItem21, kvp.Value.m_RewardItemNum21);
                if (!itemInfo.ContainsKey(kvp.Value.m_RewardItem22))
                    itemInfo.Add(kvp.Value.m_RewardItem22, kvp.Value.m_RewardItemNum22);

                ShowItem(pos2, itemInfo, new Vector3(100, 0, 0));

                break;
            }
        }
	}

	private void ShowMyRankInfo()
	{
        m_UIInfo.m_Label_ActivityANameMy.text = UnitySystemConf.SystemData.m_strName;

        string sNoRankStr = string.Empty;
		
        // A rank of 0 means unranked: the label shows the "RankName3" text and the reward anchors
        // are hidden.
        if (UnitySystemConf.SystemData.m_iRankTempNO != 0)
        {
			sNoRankStr = UnitySystemConf.SystemData.m_iRankTempNO.ToString();

            ShowRankReward(m_UIInfo.m_GameObject_ActivityAItemMyPos, m_UIInfo.m_GameObject_ActivityAItemMyBigPos, UnitySystemConf.SystemData.m_iRankTempNO);

            m_UIInfo.m_GameObject_ActivityAItemMyPos.SetActive(true);
            m_UIInfo.m_GameObject_ActivityAItemMyBigPos.SetActive(true);
        }
		else
		{
			sNoRankStr = CData_AttributeName.GetInstance().GetValue_ByIndex("RankName3").m_Name;
			
			m_UIInfo.m_GameObject_ActivityAItemMyPos.SetActive(false);
			m_UIInfo.m_GameObject_ActivityAItemMyBigPos.SetActive(false);
		}

        string strName = "No00" + UnitySystemConf.SystemData.m_iRankTempNO;
        m_UIInfo.m_Sprite_ActivityARankMyOne.spriteName = strName;

        // The sprite shows for ranks 1 to 3, and the label shows for 0 or for 4 and up.
        m_UIInfo.m_Sprite_ActivityARankMyOne.gameObject.SetActive(UnitySystemConf.SystemData.m_iRankTempNO > 0 && UnitySystemConf.SystemData.m_iRankTempNO < 4);
        m_UIInfo.m_Label_ActivityARankMy.gameObject.SetActive(UnitySystemConf.SystemData.m_iRankTempNO >= 4 || UnitySystemConf.SystemData.m_iRankTempNO == 0);

		m_UIInfo.m_Label_ActivityARankMy.text = sNoRankStr; 
		m_UIInfo.m_Label_ActivityALevelMy.text = m_uiCurRankValue.ToString();
	}
}
