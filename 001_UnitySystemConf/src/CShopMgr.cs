/*
 * Builds a full-screen hub panel that lists every shop entrance and routes a click to the matching
 * shop screen. InitView keeps one CData_ShopBrush row per entrance in dicShops. Init sorts the
 * entrances by their configured order and calls AddShopUI for each one, which lays out a card in a
 * three-column grid and fills in its name, icon, red point and lock text. When a card is clicked,
 * OnBtnChoose finds its shop type through dicShopBtnInfos and reads its red point state from
 * dicShopRedPic. If CheckCanOpen returns 0 it opens that shop; otherwise it shows the lock
 * message.
 */
using System.Collections.Generic;
using UnityEngine;

internal class CShopMgr : UIBasePanel
{
	/// <summary>
	/// Config entrance numbers are cast straight to these members, so declaration order fixes their
	/// values: ST_Common is 0 and ST_PVPShopNew is 8. AddShopUI also casts these values to
	/// UIShop.ShopSource.
	/// </summary>
	public enum enShopType : int
	{
		ST_Common,
		ST_PVP,
		ST_SpringHunter,
		ST_BattleSkill,
		ST_Hunter,
		ST_MorePVP,
		ST_Union,
		ST_EquipShop,
		ST_PVPShopNew,
		ST_Max
	}
	
	private Dictionary<GameObject, int> dicShopInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Maps each card's click button to its shop type. OnBtnChoose indexes this map directly, so a
	/// clicked object that was never registered here would throw KeyNotFoundException.
	/// </summary>
	private Dictionary<GameObject, int> dicShopBtnInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Entrance number to config row. InitView keeps only the first row it meets for each entrance,
	/// so this holds at most one row per entrance.
	/// </summary>
	private Dictionary<int, CData_ShopBrush_Element> dicShops = new Dictionary<int, CData_ShopBrush_Element>();

	/// <summary>
	/// Maps red point object to shop type. OnBtnChoose scans it to find the clicked shop's red
	/// point and check whether it is showing.
	/// </summary>
	private Dictionary<GameObject, int> dicShopRedPic = new Dictionary<GameObject, int>();

	public UI_ShopAllListUI m_UIInfo;

	/// <summary>
	/// Static and overwritten by every AddShopUI call, so after Init it refers to the last card
	/// built.
	/// </summary>
	private static UI_ShopAllListInfoUI m_uiInfo;

	/// <summary>
	/// Number of cards placed so far. AddShopUI uses it as the grid slot of the next card and never
	/// decreases it.
	/// </summary>
	private int m_nUIListInfoNum;

	private bool bInitScreenAdapt;

	/// <summary>
	/// Original local position of the top title, captured once so that SetScreenAdapt always
	/// offsets from the prefab position.
	/// </summary>
	private Vector3 m_TopBGVec3;
	
	public CShopMgr(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		this.bHistory = true;
		this.bFullScreenUI = true;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	public override void DeActive()
	{
		base.DeActive();
		this.ClearData();
	}

	protected override void InitView()
	{
		base.InitView();
		this.m_UIInfo = base.FrameObj.GetComponent<UI_ShopAllListUI>();
		this.SetScreenAdapt();
		UIEventListener.Get(this.m_UIInfo.m_CloseButton).onClick = new UIEventListener.VoidDelegate(this.OnBtnClosed);
		// Several config rows may share one entrance. Only the first row enumerated for an
		// entrance is kept, so Init can add entrances to its own dictionary without hitting
		// duplicate keys.
		Dictionary<int, CData_ShopBrush_Element> all = CData_ShopBrush.GetInstance().GetAll();
		foreach (CData_ShopBrush_Element current in all.Values)
		{
			int shopEntrance = current.m_ShopEntrance;
			if (!this.dicShops.ContainsKey(shopEntrance))
			{
				this.dicShops.Add(shopEntrance, current);
			}
		}
		// Must run after dicShops is filled, because Init builds cards only from what dicShops
		// holds.
		this.Init();
	}

	private void OnBtnClosed(GameObject go)
	{
		UI_CityMainLogic panel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
		// The city main panel's shop red dots are refreshed before this hub closes, so any red
		// points cleared here also show as cleared there.
		if(panel.Actived)
		{
		   panel.RefreshShopRed();
		}
		this.DeActive();
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		this.ShowUI();
	}

	public override void SetScreenAdapt()
	{
		if (this.m_UIInfo == null)
		{
			return;
		}
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		// With camera FOV adaptation and no full-screen mode, the title is left where the prefab
		// put it.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		// Caching the first position keeps repeated calls from adding up. For example, with an
		// original y of 300 and m_fAdaptDeltaY of 20, every call sets y to 320 rather than 320,
		// then 340, and so on.
		if (!this.bInitScreenAdapt)
		{
			this.bInitScreenAdapt = true;
			this.m_TopBGVec3 = this.m_UIInfo.m_TopTitle.transform.localPosition;
		}
		float x = this.m_TopBGVec3.x;
		float y = this.m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = this.m_TopBGVec3.z;
		this.m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
	}

	private void ShowUI()
	{
		// Resets the resource bar's special coin to none when the hub shows. Each shop branch in
		// OnBtnChoose sets its own coin.
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
	}

	private void Init()
	{
		Dictionary<int, int> entranceOrders = new Dictionary<int, int>();
		foreach (CData_ShopBrush_Element current in this.dicShops.Values)
		{
			entranceOrders.Add(current.m_ShopEntrance, current.m_EntranceOrder);
		}
		if (entranceOrders.Count > 0)
		{
			List<KeyValuePair<int, int>> sortedEntrances = new List<KeyValuePair<int, int>>(entranceOrders);
			// Sorts ascending by m_EntranceOrder. For example, entrances {0: order 2, 1: order 1}
			// produce cards in the order 1, then 0. List.Sort is not stable, so entrances with
			// equal order can appear in either order.
			sortedEntrances.Sort((KeyValuePair<int, int> s1, KeyValuePair<int, int> s2) => s1.Value.CompareTo(s2.Value));
			using (List<KeyValuePair<int, int>>.Enumerator entranceEnumerator = sortedEntrances.GetEnumerator())
			{
				while (entranceEnumerator.MoveNext())
				{
					KeyValuePair<int, int> entranceEntry = entranceEnumerator.Current;
					this.AddShopUI((CShopMgr.enShopType)entranceEntry.Key);
				}
			}
		}
	}

	private void ClearData()
	{
	}

	private void AddShopUI(CShopMgr.enShopType enst)
	{
		int shopType = (int)enst;
		// Only entrances that have a config row get a card, so shop types missing from the config
		// are skipped silently.
		if (this.dicShops.ContainsKey(shopType))
		{
			GameObject shopListInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopAllListInfo, null);
			CShopMgr.m_uiInfo = shopListInfo.GetComponent<UI_ShopAllListInfoUI>();
			shopListInfo.transform.parent = this.m_UIInfo.m_ShopList.transform;
			shopListInfo.transform.localScale = Vector3.one;
			// Three columns 300 apart, with each row 180 lower. Card index 4 sits at (300·(4%3),
			// −180·(4/3)) = (300, −180).
			shopListInfo.transform.localPosition = new Vector3(300 * (this.m_nUIListInfoNum % 3), -180 * (this.m_nUIListInfoNum / 3), 0f);
			shopListInfo.SetActive(true);
			this.m_nUIListInfoNum++;
			CShopMgr.m_uiInfo.m_Label_ShopName.text = this.dicShops[shopType].m_TitleText;
			CShopMgr.m_uiInfo.m_Background_ShopIcon.spriteName = this.dicShops[shopType].m_TitlePic;
			// The red point shows only when UIShop reports one for this source and the shop is
			// unlocked. A locked shop never shows a red point.
			CShopMgr.m_uiInfo.m_Sprite_RedPoint.gameObject.SetActive(UIShop.RedPointShow((UIShop.ShopSource)enst) && this.CheckCanOpen(enst) == 0);
			this.dicShopRedPic.Add(CShopMgr.m_uiInfo.m_Sprite_RedPoint.gameObject, shopType);
			CShopMgr.m_uiInfo.m_Label_LockDec.gameObject.SetActive(this.CheckCanOpen(enst) != 0);
			// CheckCanOpen's nonzero result is a message ID in CData_ShowMessage. The label text
			// is replaced only when the lookup returns a row without error; otherwise it keeps the
			// prefab's text.
			CData_ShowMessage_Element lockMessage = CData_ShowMessage.GetInstance().GetValue_ByID(this.CheckCanOpen(enst));
			if (!lockMessage.GetError())
			{
				CShopMgr.m_uiInfo.m_Label_LockDec.text = lockMessage.m_Message;
			}
			this.dicShopInfos.Add(shopListInfo, shopType);
			this.dicShopBtnInfos.Add(CShopMgr.m_uiInfo.m_Button_Shop, shopType);
			// Every card shares one handler, which tells cards apart through dicShopBtnInfos.
			UIEventListener.Get(CShopMgr.m_uiInfo.m_Button_Shop).onClick = new UIEventListener.VoidDelegate(this.OnBtnChoose);
		}
	}

	/// <summary>
	/// Returns 0 when the shop is usable, or otherwise the ID of the message to show. Most shops
	/// are gated by player level, BattleSkill by a WarEnter completion check, and Union by having
	/// union info. ST_Common and any unlisted value fall through and return 0.
	/// </summary>
	public int CheckCanOpen(CShopMgr.enShopType enst)
	{
		int result = 0;
		switch (enst)
		{
		case CShopMgr.enShopType.ST_PVP:
			if (UnitySystemConf.SystemData.m_ucLevel < 9)
			{
				result = 13001;
			}
			break;
		case CShopMgr.enShopType.ST_SpringHunter:
			if (UnitySystemConf.SystemData.m_ucLevel < 21)
			{
				result = 13002;
			}
			break;
		case CShopMgr.enShopType.ST_BattleSkill:
			if (!Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
			{
				result = 13003;
			}
			break;
		case CShopMgr.enShopType.ST_Hunter:
			if (UnitySystemConf.SystemData.m_ucLevel < 28)
			{
				result = 13004;
			}
			break;
		case CShopMgr.enShopType.ST_MorePVP:
			if (UnitySystemConf.SystemData.m_ucLevel < 18)
			{
				result = 13005;
			}
			break;
		case CShopMgr.enShopType.ST_Union:
			if (UnitySystemConf.SystemData.m_UnionInfo == null)
			{
				result = 13006;
			}
			break;
		case CShopMgr.enShopType.ST_EquipShop:
			if (UnitySystemConf.SystemData.m_ucLevel < 35)
			{
				result = 13007;
			}
			break;
		case CShopMgr.enShopType.ST_PVPShopNew:
			if (UnitySystemConf.SystemData.m_ucLevel < 10)
			{
				result = 13001;
			}
			break;
		}
		return result;
	}

	private void OnBtnChoose(GameObject go)
	{
		int shopType = this.dicShopBtnInfos[go];
		bool redActive = false;
		CShopMgr.m_uiInfo = go.GetComponent<UI_ShopAllListInfoUI>();
		// Takes the first red point registered for this shop type. If none is found, redActive
		// stays false and ShowRed records nothing.
		using (Dictionary<GameObject, int>.Enumerator enumerator = this.dicShopRedPic.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<GameObject, int> current = enumerator.Current;
				if (current.Value == shopType)
				{
					redActive = current.Key.activeSelf;
					break;
				}
			}
		}
		// Unlocked shops return from inside the switch. Only locked shops reach the message tip at
		// the end.
		if (this.CheckCanOpen((CShopMgr.enShopType)shopType) == 0)
		{
			switch ((CShopMgr.enShopType)shopType)
			{
			case CShopMgr.enShopType.ST_Common:
			{
				// The shop source is set before FRAME_SHOP is activated, so that panel opens on
				// the chosen shop.
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.Common;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(0, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_PVP:
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvP;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(3, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_SpringHunter:
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.SpringHuntingShop;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(4, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_BattleSkill:
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HardChallengeShop;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(5, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_Hunter:
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HunterShop;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(6, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_MorePVP:
			{
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
				Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvPMoreHero;
				Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
				this.ShowRed(7, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_Union:
			{
				// Union, equip and new PvP shops close this hub first and open their own panels
				// instead of the shared FRAME_SHOP. The equip and new PvP branches do not call
				// ShowRed.
				this.DeActive();
				Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Union);
				Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
				this.ShowRed(8, redActive);
				return;
			}
			case CShopMgr.enShopType.ST_EquipShop:
			{
				this.DeActive();
				Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP, null, true, eUIPrioType.Prio_Default);
				return;
			}
			case CShopMgr.enShopType.ST_PVPShopNew:
			{
				this.DeActive();
				Mgr.UI.Active(FrameID.FRAME_PVPSHOPNEW, null, true, eUIPrioType.Prio_Default);
				return;
			}
			}
			return;
		}
		// Shows the lock message, using the same ID CheckCanOpen returned, cast to ushort.
		MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)this.CheckCanOpen((CShopMgr.enShopType)shopType), null);
	}

	/// <summary>
	/// Records the shop's open time through StaticMethod only when its red point was showing when
	/// the card was clicked.
	/// </summary>
	public void ShowRed(int nShopType, bool RedActive)
	{
		if (RedActive)
		{
			StaticMethod.SetOpenShopTime(nShopType);
		}
	}
}
