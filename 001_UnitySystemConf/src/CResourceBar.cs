/*
 * Shows the player's currency counts from UnitySystemConf.SystemData on a resource bar, formatted
 * with digit grouping. ActiveComplete builds the view once through Creat, which wires three
 * buttons, adapts the layout and loads one effect prefab. ShowUI then fills every label.
 * ShowSpecialCoin picks which single coin slot is visible next to gold and diamonds. The buttons
 * open the gold-hand, recharge and buy-confirm panels. Each setter can be called again whenever a
 * value changes.
 */
using System;
using UnityEngine;

internal class CResourceBar : UIBasePanel
{
	public enum CoinType
	{
		CT_NULL,
		CT_PVP,
		CT_Badge,
		CT_SpringHunt,
		CT_HunterShop,
		CT_KingCoin,
		CT_Union,
		CT_EquipShop,
		CT_NoManLand
	}

	public static CResourceBar _Script;

	public GameObject m_UIView;

	public UI_ResourceBarUI m_UIinfo;

	/// <summary>
	/// Highest VIP level. The default 12 holds until Initialization replaces it with the VIP
	/// table's row count minus one.
	/// </summary>
	private int nVIPMax = 12;

	private GameObject common_ui_baoshi_xing1;

	private GameObject common_ui_baoshi_xing2;

	/// <summary>
	/// Set on the first adapting pass. From then on m_MoneynumposVec3 keeps the original position,
	/// so the offset is never added twice.
	/// </summary>
	private bool bInitScreenAdapt;

	private Vector3 m_MoneynumposVec3;

	public CResourceBar(FrameID id, global::Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		CResourceBar._Script = this;
		this.bHistory = false;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		this.Creat();
		base.ActiveComplete();
		this.ShowUI();
	}

	public void Creat()
	{
		if (!base.BeCreate)
		{
			this.m_UIView = this.FrameObj;
			this.Initialization();
			// Only effect ID 1 loads anything.
			this.CreatEffect(1);
		}
	}

	private void Initialization()
	{
		this.m_UIinfo = this.m_UIView.GetComponent<UI_ResourceBarUI>();
		UIEventListener.Get(this.m_UIinfo.m_Button_addmoney).onClick = new UIEventListener.VoidDelegate(this.OpenGoldHand);
		UIEventListener.Get(this.m_UIinfo.m_Button_addDiamond).onClick = new UIEventListener.VoidDelegate(this.OpenRecharpeVip);
		UIEventListener.Get(this.m_UIinfo.m_Button_Spirt).onClick = new UIEventListener.VoidDelegate(this.OpenbuyFoot);
		this.SetScreenAdapt();
		// For example, 13 rows in the VIP table give a maximum level of 12.
		this.nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
	}

	public override void SetScreenAdapt()
	{
		if (this.m_UIinfo == null)
		{
			return;
		}
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		if (this.bInitScreenAdapt)
		{
			// On repeat calls both effect copies are passed through the resource manager's filter
			// before any position change.
			Game.ResourceManager.Instance.FilterGameObject(this.common_ui_baoshi_xing1, string.Empty);
			Game.ResourceManager.Instance.FilterGameObject(this.common_ui_baoshi_xing2, string.Empty);
		}
		// With camera-FOV adaptation and no full screen, the money position is left as it is.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		if (!this.bInitScreenAdapt)
		{
			this.bInitScreenAdapt = true;
			this.m_MoneynumposVec3 = this.m_UIinfo.m_Moneynumpos.transform.localPosition;
		}
		float x = this.m_MoneynumposVec3.x;
		// The offset is added to the cached original. An original y of 300 and a delta of 40 give
		// 340 on every call, never 380 after two calls.
		float y = this.m_MoneynumposVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = this.m_MoneynumposVec3.z;
		this.m_UIinfo.m_Moneynumpos.transform.localPosition = new Vector3(x, y, z);
	}

	private void ShowUI()
	{
		this.SetMoney();
		this.SetFatigue();
		this.SetDiamond();
		this.SetPvPcurrency();
		this.SetSpringHuntCoin();
		this.SetBadgeCoin();
		this.SetHunterHome();
		this.SetKingMedal();
		this.SetUnion();
		this.SetEquipShop();
		this.SetNoManLand();
		// Starts with the fatigue slot showing, and a later ShowSpecialCoin call switches the
		// slot.
		this.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
	}

	/// <summary>
	/// Shows exactly one of nine slots: the fatigue slot for CT_NULL and one coin slot for each
	/// other value. A value outside the enum hides all nine.
	/// </summary>
	public void ShowSpecialCoin(CResourceBar.CoinType ct)
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Spirt.SetActive(ct == CResourceBar.CoinType.CT_NULL);
			this.m_UIinfo.m_GameObject_BadgeCoin.SetActive(ct == CResourceBar.CoinType.CT_Badge);
			this.m_UIinfo.m_GameObject_pvpcurrency.SetActive(ct == CResourceBar.CoinType.CT_PVP);
			this.m_UIinfo.m_GameObject_SpringHuntCoin.SetActive(ct == CResourceBar.CoinType.CT_SpringHunt);
			this.m_UIinfo.m_GameObject_HunterHome.SetActive(ct == CResourceBar.CoinType.CT_HunterShop);
			this.m_UIinfo.m_GameObject_KingCoin.SetActive(ct == CResourceBar.CoinType.CT_KingCoin);
			this.m_UIinfo.m_GameObject_UnionCoin.SetActive(ct == CResourceBar.CoinType.CT_Union);
			this.m_UIinfo.m_GameObject_EquipCoin.SetActive(ct == CResourceBar.CoinType.CT_EquipShop);
			this.m_UIinfo.m_GameObject_NoManLandCoin.SetActive(ct == CResourceBar.CoinType.CT_NoManLand);
		}
	}

	private void CreatEffect(int ID)
	{
		int effectID = ID;
		if (effectID != 1)
		{
			return;
		}
		// The prefab arrives through EffectCallBack1, which makes both copies from it.
		Game.ResourceManager.Instance.AddTaskLoad("common_ui_baoshi_xing", new Action<UnityEngine.Object>(this.EffectCallBack1));
	}

	private void EffectCallBack1(UnityEngine.Object effectPrefab)
	{
		// A failed load leaves both effect fields null.
		if (effectPrefab == null)
		{
			return;
		}
		this.common_ui_baoshi_xing1 = (UnityEngine.Object.Instantiate(effectPrefab, Vector3.zero, Quaternion.identity) as GameObject);
		// Parenting first and then resetting scale and position pins each copy to the centre of
		// its anchor at unit scale.
		this.common_ui_baoshi_xing1.transform.parent = this.m_UIinfo.m_MoneyEffPos.transform;
		this.common_ui_baoshi_xing1.transform.localScale = Vector3.one;
		this.common_ui_baoshi_xing1.transform.localPosition = Vector3.zero;
		this.common_ui_baoshi_xing1.transform.localScale = Vector3.one;
		if (this.m_UIinfo.m_Sprite_moneybg2)
		{
			// Orders the effect's rendering against the money background sprite. This is skipped
			// when that sprite is not set.
			ChangeRenderQueue.SetGoBeforeTarget(this.common_ui_baoshi_xing1, this.m_UIinfo.m_Sprite_moneybg2);
		}
		this.common_ui_baoshi_xing2 = (UnityEngine.Object.Instantiate(effectPrefab, Vector3.zero, Quaternion.identity) as GameObject);
		this.common_ui_baoshi_xing2.transform.parent = this.m_UIinfo.m_DiamondEffPos.transform;
		this.common_ui_baoshi_xing2.transform.localScale = Vector3.one;
		this.common_ui_baoshi_xing2.transform.localPosition = Vector3.zero;
		this.common_ui_baoshi_xing2.transform.localScale = Vector3.one;
		if (this.m_UIinfo.m_Sprite_Diamondbg2)
		{
			ChangeRenderQueue.SetGoBeforeTarget(this.common_ui_baoshi_xing2, this.m_UIinfo.m_Sprite_Diamondbg2);
		}
	}

	public void OpenGoldHand(GameObject go)
	{
		int ucHandGoldCount = SystemGlobal.m_activity.m_ucHandGoldCount;
		// Allowed uses are 15 per unit of m_GetGoldTime at the player's VIP level, so a value of 2
		// gives 30.
		int goldHandLimit = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_GetGoldTime * 15;
		if (UnitySystemConf.SystemData.m_ucVipLv >= 0 && ucHandGoldCount < goldHandLimit)
		{
			Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);
		}
		else if (ucHandGoldCount == goldHandLimit && UnitySystemConf.SystemData.m_ucVipLv < this.nVIPMax)
		{
			// All uses are spent below the top VIP level, so a recharge reminder opens.
			Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.GoldHand_NotEnougVIP, true, eUIPrioType.Prio_Default);
		}
		else if (ucHandGoldCount == goldHandLimit && UnitySystemConf.SystemData.m_ucVipLv >= this.nVIPMax)
		{
			// All uses are spent at the top VIP level, so only a tip appears. A count above the
			// limit matches none of the three branches and does nothing.
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_HandGold_Count_Full, 0, null);
		}
	}

	private void OpenRecharpeVip(GameObject go)
	{
		// The business activity and growth fund panels are closed if open before the recharge
		// panel opens, and then an SDK key event is sent.
		if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).actived)
		{
			Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
		}
		if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
		{
			Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).Close(null);
		}
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
		SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken115);
	}

	public void OpenbuyFoot(GameObject go)
	{
		// The fixed value 50 is passed as the buy-confirm panel's argument.
		int tiliNum = 50;
		Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, tiliNum, true, eUIPrioType.Prio_Default);
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void Close()
	{
		this.DeActive();
	}

	public void SetMoney()
	{
		// Round-trips the integer through decimal so the n0 format adds group separators and no
		// decimals, turning 1234567 into 1,234,567 under a comma-grouping culture. m_UIinfo is
		// read without a check here, so Creat must have run first.
		this.m_UIinfo.m_Label_Money.text = decimal.Parse(UnitySystemConf.SystemData.m_uiGold.ToString()).ToString("n0");
		TweenScale component = this.m_UIinfo.m_Label_Money.GetComponent<TweenScale>();
		if (component != null)
		{
			// Replays the label's scale tween each time the value is set.
			component.GetComponent<TweenScale>().PlayForward();
		}
	}

	public void SetDiamond()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_Diamond.text = decimal.Parse(UnitySystemConf.SystemData.m_uiDamond.ToString()).ToString("n0");
			TweenScale component = this.m_UIinfo.m_Label_Diamond.GetComponent<TweenScale>();
			if (component != null)
			{
				component.GetComponent<TweenScale>().PlayForward();
			}
		}
	}

	public void SetFatigue()
	{
		int maxFatigue = 0;
		// Level data of type 1 for the player's level. Missing data leaves the maximum at 0.
		CData_Exp_Element levelExpCfg = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (int)UnitySystemConf.SystemData.m_ucLevel);
		if (!levelExpCfg.GetError())
		{
			maxFatigue = levelExpCfg.m_MaxFatigue;
		}
		// The shown cap is the level maximum plus 80, so 100 gives 180, and missing data gives 80.
		int fatigueCap = maxFatigue + 80;
		if (UnitySystemConf.SystemData.m_ucFatigue > fatigueCap)
		{
			// Above the cap, the current value is wrapped in the [6496FF]...[-] colour tag, which
			// NGUI labels render as coloured text.
			this.m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[]
			{
				"%d"
			}, "[6496FF]" + UnitySystemConf.SystemData.m_ucFatigue.ToString() + "[-]", fatigueCap.ToString());
		}
		else
		{
			this.m_UIinfo.m_Label_Spirt.text = ParsedString.TwoValue("CityMainSpirt", new string[]
			{
				"%d"
			}, UnitySystemConf.SystemData.m_ucFatigue.ToString(), fatigueCap.ToString());
		}
	}

	public void SetPvPcurrency()
	{
		// This setter and the ones after it do nothing until m_UIinfo exists, so they are harmless
		// before the panel is built.
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_pvpcurrencyNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiArenaGold.ToString()).ToString("n0");
		}
	}

	public void SetBadgeCoin()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_BgNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
		}
	}

	public void SetSpringHuntCoin()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_SHNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiCursadeGold.ToString()).ToString("n0");
		}
	}

	public void SetHunterHome()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_HhNum.text = decimal.Parse(UnitySystemConf.SystemData.m_HunterMoney.ToString()).ToString("n0");
		}
	}

	public void SetKingMedal()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_KingCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iKingMedal.ToString()).ToString("n0");
		}
	}

	public void SetUnion()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_UnionCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_iUnionMoney.ToString()).ToString("n0");
		}
	}

	public void SetEquipShop()
	{
		if (this.m_UIinfo)
		{
			// The equipment shop count reads m_uiEquipMoney1, and SetNoManLand below reads
			// m_uiEquipMoney2.
			this.m_UIinfo.m_Label_EquipCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney1.ToString()).ToString("n0");
		}
	}

	public void SetNoManLand()
	{
		if (this.m_UIinfo)
		{
			this.m_UIinfo.m_Label_NoManLandCoin.text = decimal.Parse(UnitySystemConf.SystemData.m_uiEquipMoney2.ToString()).ToString("n0");
		}
	}
}
