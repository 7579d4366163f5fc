/*
 * Shows a player's ladder PVP records in two switchable lists: one row per season record and one
 * per battle record. Each row is cloned from a hidden template under a shared item anchor. Opening
 * the panel requests battle records, and the two tab buttons send the season or battle request.
 * GetLaddingSeasonRecordRet and GetLaddingBattleRecordRet take the replies and rebuild the list
 * from SystemData. Battle rows share three maps: row to record id, button to record id, and row to
 * the height of its visible view. BattleRecordListSort restacks rows from those heights whenever a
 * row changes between its simple and detail view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;
public class UI_PVPFightHistory_Dlg : UIBasePanel
{
	public UI_PVPFightHistoryUI m_UIInfo;
	/// <summary>
	/// Running vertical cursor for battle rows. It starts at 0 and drops by each row's height, so
	/// rows stack downward in negative local y.
	/// </summary>
	private int m_nH;
	/// <summary>
	/// Set once the anchor base positions below have been captured, so later SetScreenAdapt calls
	/// reuse them and offsets never pile up.
	/// </summary>
	private bool bInitScreenAdapt;
	private Vector3 m_TopVec3;
	private Vector3 m_TopLeftVec3;
	private Vector3 m_TopRightVec3;
	private Vector3 m_BottomVec3;
	private Vector3 m_BottomLeftVec3;
	private Vector3 m_BottomRightVec3;
	private Vector3 m_LeftVec3;
	private Vector3 m_RightVec3;
	/// <summary>
	/// Each battle row object mapped to its record id. ChangeBattleRecordInformation searches it by
	/// id, and BattleRecordListSort lays rows out in its enumeration order.
	/// </summary>
	private Dictionary<GameObject, uint> m_BattleRecordUIList = new Dictionary<GameObject, uint>();
	private List<GameObject> m_SeasonRecordUIList = new List<GameObject>();
	/// <summary>
	/// Each per-row revenge or information button mapped to its row's record id, so the shared
	/// click handlers know which record was clicked.
	/// </summary>
	private Dictionary<GameObject, uint> m_dicBattleRecordID = new Dictionary<GameObject, uint>();
	/// <summary>
	/// Height of the view each battle row currently shows, read by BattleRecordListSort to space
	/// the rows.
	/// </summary>
	public Dictionary<GameObject, int> BattleRecordHInfos = new Dictionary<GameObject, int>();
	public UI_PVPFightHistory_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}
	public override void Active(object arg)
	{
		base.Active(arg);
	}
	public override void DeActive()
	{
		base.DeActive();
	}
	protected override void ActiveComplete()
	{
		// Runs after activation: requests battle records, replays the title tweens and hides the
		// resource bar, which the close button shows again.
		base.ActiveComplete();
		this.ShowUI();
		this.playAA();
		Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
	}
	public override void RefreshView()
	{
		base.RefreshView();
	}
	public override void Update()
	{
		base.Update();
	}
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
		// Calls made before InitView has bound m_UIInfo have nothing to move.
		if (this.m_UIInfo == null)
		{
			return;
		}
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		// Offsets apply only in full-screen mode or when camera FOV adaption is off; otherwise the
		// anchors keep their positions.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		// Base positions are captured on the first pass only. Each later call adds the current
		// deltas to these saved values rather than to already shifted positions.
		if (!this.bInitScreenAdapt)
		{
			this.bInitScreenAdapt = true;
			this.m_TopVec3 = this.m_UIInfo.m_Anchor_Top.transform.localPosition;
			this.m_TopLeftVec3 = this.m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
			this.m_TopRightVec3 = this.m_UIInfo.m_Anchor_TopRight.transform.localPosition;
			this.m_BottomVec3 = this.m_UIInfo.m_Anchor_Bottom.transform.localPosition;
			this.m_BottomLeftVec3 = this.m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
			this.m_BottomRightVec3 = this.m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
			this.m_LeftVec3 = this.m_UIInfo.m_Anchor_Left.transform.localPosition;
			this.m_RightVec3 = this.m_UIInfo.m_Anchor_Right.transform.localPosition;
		}
		// Each anchor moves outward in the directions it faces. Example: with m_fAdaptDeltaX 20
		// and m_fAdaptDeltaY 10, TopLeft moves by (-20, 10), Bottom by (0, -10) and Right by (20,
		// 0).
		this.m_UIInfo.m_Anchor_Top.transform.localPosition = this.m_TopVec3 + new Vector3(0f, screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_TopLeft.transform.localPosition = this.m_TopLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_TopRight.transform.localPosition = this.m_TopRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_Bottom.transform.localPosition = this.m_BottomVec3 + new Vector3(0f, -screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = this.m_BottomLeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_BottomRight.transform.localPosition = this.m_BottomRightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, -screenAdapt.m_fAdaptDeltaY, 0f);
		this.m_UIInfo.m_Anchor_Left.transform.localPosition = this.m_LeftVec3 + new Vector3(-screenAdapt.m_fAdaptDeltaX, 0f, 0f);
		this.m_UIInfo.m_Anchor_Right.transform.localPosition = this.m_RightVec3 + new Vector3(screenAdapt.m_fAdaptDeltaX, 0f, 0f);
	}
	protected override void InitView()
	{
		base.InitView();
		// The panel's widget references come from this component on the frame object, so most
		// other methods depend on this having run.
		this.m_UIInfo = base.FrameObj.GetComponent<UI_PVPFightHistoryUI>();
		UIEventListener.Get(this.m_UIInfo.m_Button_Close.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_Close);
		UIEventListener.Get(this.m_UIInfo.m_Button_History.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_History);
		UIEventListener.Get(this.m_UIInfo.m_Button_Battle.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_Battle);
		UIEventListener.Get(this.m_UIInfo.m_Button_Information.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_Information);
		UIEventListener.Get(this.m_UIInfo.m_Button_Revenge.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_Revenge);
		UIEventListener.Get(this.m_UIInfo.m_Button_DetailInformation.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_DetailInformation);
		UIEventListener.Get(this.m_UIInfo.m_Button_RevengeDetail.gameObject).onClick = new UIEventListener.VoidDelegate(this.UI_PVPFightHistory_OnClick_Button_RevengeDetail);
		// Applied once the anchors are bound, so the panel is adapted before it first shows.
		this.SetScreenAdapt();
	}
	private void UI_PVPFightHistory_OnClick_Button_Information(GameObject go)
	{
	}
	private void UI_PVPFightHistory_OnClick_Button_Revenge(GameObject go)
	{
	}
	private void UI_PVPFightHistory_OnClick_Button_DetailInformation(GameObject go)
	{
	}
	private void UI_PVPFightHistory_OnClick_Button_RevengeDetail(GameObject go)
	{
	}
	private void UI_PVPFightHistory_OnClick_Button_Close(GameObject go)
	{
		// Restores the resource bar hidden in ActiveComplete and switches it to the PVP coin
		// before closing.
		Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
		this.DeActive();
	}
	private void UI_PVPFightHistory_OnClick_Button_History(GameObject go)
	{
		// Asks the server for season records, and GetLaddingSeasonRecordRet draws the reply. The
		// tab state changes at once, before the reply arrives.
		C2SReqLadderSeasonRecord request = new C2SReqLadderSeasonRecord();
		object[] param = new object[]
		{
			request
		};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_SEASON_RECORD, param);
		this.RefbtnState(go);
	}
	private void UI_PVPFightHistory_OnClick_Button_Battle(GameObject go)
	{
		// ShowUI also runs this on open, so the battle tab is the default.
		// GetLaddingBattleRecordRet handles the reply.
		C2SMsgReqLadderBattleRecord request = new C2SMsgReqLadderBattleRecord();
		object[] param = new object[]
		{
			request
		};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_BATTLE_RECORD, param);
		this.RefbtnState(go);
	}
	public void GetLaddingSeasonRecordRet(Packet stPacket)
	{
		// Unpacks the season reply and rebuilds the season list with no visibility check, unlike
		// the battle reply handler.
		PackUtil.Unpack(typeof(CCSMsgResLadderSeasonRecord), stPacket);
		this.ShowSeasonRecord();
	}
	private void playAA()
	{
		// Rewinds and replays the title and background tweens so the entrance animation runs on
		// each opening. Objects without a TweenPosition are skipped.
		TweenPosition tweenPosition = this.m_UIInfo.m_Label_Title.GetComponent<TweenPosition>();
		if (tweenPosition != null)
		{
			tweenPosition.ResetToBeginning();
			tweenPosition.PlayForward();
		}
		tweenPosition = this.m_UIInfo.m_SpriteHeroBG4.GetComponent<TweenPosition>();
		if (tweenPosition != null)
		{
			tweenPosition.ResetToBeginning();
			tweenPosition.PlayForward();
		}
	}
	public void GetLaddingBattleRecordRet(Packet stPacket)
	{
		PackUtil.Unpack(typeof(CCSMsgResLadderBattleRecord), stPacket);
		// When the panel is open the list is rebuilt; otherwise only the red dot on the ladder
		// panel is updated. The null test comes first, so frameObj is read only once m_UIInfo
		// exists.
		if (this.m_UIInfo != null && this.frameObj.activeSelf)
		{
			this.ShowBattleRecord();
		}
		else
		{
			Mgr.UI.GetPanel<UI_PVPLadding_Dlg>(FrameID.UI_PVPLadding).m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(this.IsHasNewRecord());
		}
	}
	private bool IsHasNewRecord()
	{
		// True as soon as one record has m_bRevenge 0 and m_ucBattleType 1; an empty list gives
		// false.
		bool result = false;
		foreach (SystemData.LadderBattleRecordClient current in SystemData.m_vecBattleRecords)
		{
			if (current.m_bRevenge == 0 && current.m_ucBattleType == 1)
			{
				result = true;
				break;
			}
		}
		return result;
	}
	private void ClearListUI()
	{
		// Destroys every row of both lists and empties the row and button maps, so the next list
		// is built on an empty anchor.
		foreach (GameObject current in this.m_SeasonRecordUIList)
		{
			UnityEngine.Object.Destroy(current);
		}
		this.m_SeasonRecordUIList.Clear();
		foreach (KeyValuePair<GameObject, uint> recordEntry in this.m_BattleRecordUIList)
		{
			UnityEngine.Object.Destroy(recordEntry.Key);
		}
		this.m_BattleRecordUIList.Clear();
		this.m_dicBattleRecordID.Clear();
	}
	private void ShowUI()
	{
		this.UI_PVPFightHistory_OnClick_Button_Battle(this.m_UIInfo.m_Button_Battle);
	}
	private void ShowSeasonRecord()
	{
		// Switches to the season container and lays rows 60 units apart from the top: row 0 at y
		// 0, row 1 at -60, row 3 at -180.
		this.m_UIInfo.m_Battle.SetActive(false);
		this.m_UIInfo.m_History.SetActive(true);
		this.ClearListUI();
		int rowIndex = 0;
		foreach (SystemData.LadderSeasonRecordClient current in SystemData.m_vecSeasonRecords)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.m_UIInfo.m_HistoryInfoxx.gameObject) as GameObject;
			gameObject.transform.parent = this.m_UIInfo.m_ItemPos.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, (float)(-60 * rowIndex), 0f);
			// Clones take the template's active state, so a hidden template would give hidden rows
			// without this step.
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
			this.m_SeasonRecordUIList.Add(gameObject);
			rowIndex++;
			this.AddSeasonRecordInfo(gameObject, current);
		}
	}
	private void AddSeasonRecordInfo(GameObject go, SystemData.LadderSeasonRecordClient info)
	{
		UI_PVPFightHistoryUI.UI_PVPFightHistoryHistoryInfo component = go.GetComponent<UI_PVPFightHistoryUI.UI_PVPFightHistoryHistoryInfo>();
		// A season id with no config leaves the name text as cloned from the template.
		CData_PVPAneraSeasonTime_Element seasonTime = CData_PVPAneraSeasonTime.GetInstance().GetValue_ByPVPSeasonID((int)info.m_usSeasonNo);
		if (!seasonTime.GetError())
		{
			component.m_Label_SeasonName.text = seasonTime.m_PVPSeansonName;
		}
		string seasonTimeText = CTools.Instance().GetSeasonTimeText(info.m_usSeasonNo);
		char[] separator = new char[]
		{
			';'
		};
		string[] timeParts = seasonTimeText.Split(separator);
		// Only the part after the first ';' is shown, and text without ';' leaves the label
		// unchanged. The label belongs to the panel, not the row, so the last season processed
		// sets it.
		if (timeParts.Length > 1)
		{
			this.m_UIInfo.m_Label_SeasonTime.text = timeParts[1];
		}
		// The best rank index picks the rank name; a missing entry leaves the row's text as
		// cloned.
		CData_PVPArenaSetting_Element bestRankCfg = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID((int)info.m_ucBestRankPoolIndex);
		if (!bestRankCfg.GetError())
		{
			component.m_Label_Anera.text = bestRankCfg.m_PVPRankName;
		}
	}
	private void RefbtnState(GameObject go)
	{
		// Disables the tab button just pressed and enables the other one, then scrolls the list
		// back to its start.
		UIButton component = this.m_UIInfo.m_Button_Battle.GetComponent<UIButton>();
		if (component != null)
		{
			component.isEnabled = (go != this.m_UIInfo.m_Button_Battle);
		}
		component = this.m_UIInfo.m_Button_History.GetComponent<UIButton>();
		if (component != null)
		{
			component.isEnabled = (go != this.m_UIInfo.m_Button_History);
		}
		UIScrollView scrollView = this.m_UIInfo.m_Panel.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			scrollView.ResetPosition();
		}
	}
	private void ShowBattleRecord()
	{
		// Switches to the battle container and walks records from last to first, so the last
		// record in SystemData becomes the top row. Rows are placed at the cursor while being
		// built, then BattleRecordListSort lays them out again from the stored heights.
		this.m_UIInfo.m_Battle.SetActive(true);
		this.m_UIInfo.m_History.SetActive(false);
		this.ClearListUI();
		this.m_nH = 0;
		for (int i = SystemData.m_vecBattleRecords.Count - 1; i >= 0; i--)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.m_UIInfo.m_BattleInfoxx.gameObject) as GameObject;
			gameObject.transform.parent = this.m_UIInfo.m_ItemPos.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, (float)this.m_nH, 0f);
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
			this.AddBattleRecordInfo(gameObject, SystemData.m_vecBattleRecords[i]);
		}
		this.BattleRecordListSort();
	}
	private void AddBattleRecordInfo(GameObject go, SystemData.LadderBattleRecordClient info)
	{
		// The row is registered before the component check. A row without the component stays in
		// the list but gets no height, so BattleRecordListSort skips it.
		this.m_BattleRecordUIList.Add(go, info.m_uiRecordID);
		UI_PVPFightHistoryUI.UI_PVPFightHistoryBattleInfo component = go.GetComponent<UI_PVPFightHistoryUI.UI_PVPFightHistoryBattleInfo>();
		if (component == null)
		{
			return;
		}
		// Every new row starts in the simple view, and its height comes from the simple
		// background.
		bool isSimple = true;
		component.m_SimpleInfo.SetActive(isSimple);
		component.m_DetailInfo.SetActive(!isSimple);
		int rowHeight = isSimple ? component.m_Sprite_SimpleBattleBg.height : component.m_Sprite_DetailBattleBg.height;
		this.m_nH -= rowHeight;
		this.BattleRecordHInfos.Add(go, rowHeight);
		// The format puts the date and the time on two lines of the label.
		string timeTextEx = CTools.Instance().GetTimeTextEx(info.m_uiTime, "MM/dd\nHH:mm");
		component.m_Label_SimpleName.text = timeTextEx;
		component.m_Label_DetailName.text = timeTextEx;
		component.m_Label_MyHeroPower.text = info.m_uiSelfPower.ToString();
		component.m_Label_OtherHeroPower.text = info.m_uiPower.ToString();
		// m_ucRes 0 shows the win labels; any other value shows the lose labels.
		component.m_Label_Win.gameObject.SetActive(info.m_ucRes == 0);
		component.m_Label_DetailWin.gameObject.SetActive(info.m_ucRes == 0);
		component.m_Label_Lose.gameObject.SetActive(info.m_ucRes != 0);
		component.m_Label_DetailLose.gameObject.SetActive(info.m_ucRes != 0);
		// Revenge needs m_ucRes 2, so it appears only on rows showing the lose label. It also
		// needs a type 1 record not yet revenged, the same test IsHasNewRecord uses without the
		// result check.
		component.m_Button_Revenge.gameObject.SetActive(info.m_bRevenge == 0 && info.m_ucBattleType == 1 && info.m_ucRes == 2);
		component.m_Button_RevengeDetail.gameObject.SetActive(info.m_bRevenge == 0 && info.m_ucBattleType == 1 && info.m_ucRes == 2);
		component.m_Label_EnemyName.text = info.m_szName;
		component.m_Label_SimpleEnemyName.text = info.m_szName;
		component.m_Label_EnemyLv.text = "Lv." + info.m_ucLevel.ToString();
		component.m_Label_SimpleEnemyLv.text = "Lv." + info.m_ucLevel.ToString();
		// All four row buttons share two handlers, and each is mapped to this record id so the
		// handler can tell which row was clicked. The buttons are fresh clones, so these Add calls
		// meet no duplicate keys after ClearListUI.
		UIEventListener.Get(component.m_Button_Revenge).onClick = new UIEventListener.VoidDelegate(this.SendBattle);
		this.m_dicBattleRecordID.Add(component.m_Button_Revenge, info.m_uiRecordID);
		UIEventListener.Get(component.m_Button_RevengeDetail).onClick = new UIEventListener.VoidDelegate(this.SendBattle);
		this.m_dicBattleRecordID.Add(component.m_Button_RevengeDetail, info.m_uiRecordID);
		UIEventListener.Get(component.m_Button_Information).onClick = new UIEventListener.VoidDelegate(this.ChangeBattleRecordInformation);
		this.m_dicBattleRecordID.Add(component.m_Button_Information, info.m_uiRecordID);
		UIEventListener.Get(component.m_Button_DetailInformation).onClick = new UIEventListener.VoidDelegate(this.ChangeBattleRecordInformation);
		this.m_dicBattleRecordID.Add(component.m_Button_DetailInformation, info.m_uiRecordID);
		StaticMethod.SetPlayHeadPic(component.m_Sprite_PlayerHead, info.m_ucHeadID);
		StaticMethod.SetPlayHeadBoxPic(component.m_Sprite_Baner, info.m_ucFrameID);
		StaticMethod.SetPlayHeadPic(component.m_Sprite_SimplePlayerHead, info.m_ucHeadID);
		StaticMethod.SetPlayHeadBoxPic(component.m_Sprite_SimpleBaner, info.m_ucFrameID);
		// Own heroes go under m_MyHeroPos and the opponent's under m_OtheHeroPos.
		this.AddHeroHead(info.m_vecSelfHeros, component.m_MyHeroPos);
		this.AddHeroHead(info.m_vecHeros, component.m_OtheHeroPos);
	}
	private void AddHeroHead(List<SystemData.BattleRecordHeroClient> m_vecHeros, GameObject pos)
	{
		// Heads are laid left to right 110 units apart, so the third sits at x 220. An empty list
		// adds nothing, and a hero id with no config keeps the template icon.
		for (int i = 0; i < m_vecHeros.Count; i++)
		{
			int usResID = (int)m_vecHeros[i].m_ucHeroID;
			GameObject gameObject = UnityEngine.Object.Instantiate(this.m_UIInfo.m_HeroHeadxx.gameObject) as GameObject;
			gameObject.transform.parent = pos.transform;
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3((float)(110 * i), 0f, 0f);
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
			UI_PVPFightHistoryUI.UI_PVPFightHistoryHeroHead component = gameObject.GetComponent<UI_PVPFightHistoryUI.UI_PVPFightHistoryHeroHead>();
			CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(usResID);
			if (!heroCfg.GetError())
			{
				component.m_Hero_HeadIcon.spriteName = heroCfg.m_HeadPic;
			}
		}
	}
	private void SendBattle(GameObject go)
	{
		// Clicks from buttons not in the map are ignored. The match request carries type 2 and the
		// clicked row's record id.
		if (!this.m_dicBattleRecordID.ContainsKey(go))
		{
			return;
		}
		uint uiBattleRecordID = this.m_dicBattleRecordID[go];
		C2SMsgReqLadderMatch request = new C2SMsgReqLadderMatch();
		request.m_ucType = 2;
		request.m_uiBattleRecordID = uiBattleRecordID;
		object[] param = new object[]
		{
			request
		};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_MATCH, param);
	}
	private void ChangeBattleRecordInformation(GameObject go)
	{
		// Flips every row whose record id matches the clicked button's, then restacks all rows so
		// the rows below make room for the new height.
		if (!this.m_dicBattleRecordID.ContainsKey(go))
		{
			return;
		}
		uint recordID = this.m_dicBattleRecordID[go];
		using (Dictionary<GameObject, uint>.Enumerator enumerator = this.m_BattleRecordUIList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<GameObject, uint> current = enumerator.Current;
				if (current.Value == recordID)
				{
					UI_PVPFightHistoryUI.UI_PVPFightHistoryBattleInfo component = current.Key.GetComponent<UI_PVPFightHistoryUI.UI_PVPFightHistoryBattleInfo>();
					if (component == null)
					{
						// A row without the component ends the search, and no further rows are
						// flipped.
						break;
					}
					// wasDetailShown is true when the detail view was showing. The row flips to the other
					// view, and the stored height is taken from the view that is now visible.
					bool wasDetailShown = component.m_DetailInfo.activeSelf;
					component.m_DetailInfo.SetActive(!wasDetailShown);
					component.m_SimpleInfo.SetActive(wasDetailShown);
					int value = wasDetailShown ? component.m_Sprite_SimpleBattleBg.height : component.m_Sprite_DetailBattleBg.height;
					this.BattleRecordHInfos[current.Key] = value;
				}
			}
		}
		this.BattleRecordListSort();
	}
	private void BattleRecordListSort()
	{
		// Restacks rows from y 0 downward by their stored heights. Example: heights 100, 100, 100
		// give 0, -100, -200. After the second row switches to a detail height of 250, the third
		// row moves to -350.
		this.m_nH = 0;
		foreach (KeyValuePair<GameObject, uint> current in this.m_BattleRecordUIList)
		{
			// Rows without a recorded height stay where they are and take no space.
			if (this.BattleRecordHInfos.ContainsKey(current.Key))
			{
				current.Key.transform.localPosition = new Vector3(0f, (float)this.m_nH, 0f);
				this.m_nH -= this.BattleRecordHInfos[current.Key];
			}
		}
	}
}
