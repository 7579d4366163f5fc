/*
 * Runs the fatigue-purchase panel, where the player buys fatigue with diamonds or uses a fatigue
 * item from the bag. Active stores the int argument, then ActiveComplete calls Creat to bind the
 * frame's view component once, and Show wires the button handlers and refreshes the labels. Buy
 * checks, in order, the purchase count against the VIP allowance, the diamonds against the price
 * shown in the label, and the current fatigue against a cap, before it sends the buy request. The
 * constructor stores the instance in a static field that Instance returns or creates.
 */
using UnityEngine;

class BuyConfirm : UIBasePanel
{
	public static BuyConfirm buyconfirm;
	public GameObject mUI_BuyFatigueBrush;
	private UI_BuyFatigueBrushUI m_BuyFatigueBrushInfo; //购买体力界面

	public int BuyFatigueCount; //已经购买的次数
	public int m_MoneyID;       //购买界面剩余（体力道具，兽魂） 的消耗（金钱ID）

	/// <summary>
	/// Replaced in Creat by the VIP table's entry count minus one, its highest index; with 16
	/// entries it becomes 15.
	/// </summary>
	private int nVIPMax = 12;

	public BuyConfirm(FrameID id,Enum_PrefabName resName,eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		buyconfirm = this;
	}

	public override void Active( object arg )
	{
		// The argument must be a boxed int, or unboxing throws; it is stored before base.Active so
		// ActiveComplete can pass it to Show.
		m_MoneyID = (int)arg;
		base.Active( arg );
	}
	
	protected override void ActiveComplete ()
	{
		// Creat must run first because Show reads the view component it binds; on a later
		// activation Creat already calls Show, so Show runs twice and sets the same handlers and
		// labels.
		Creat ();
		base.ActiveComplete ();
		Show( m_MoneyID );
		frameObj.transform.localPosition = new Vector3( 0, 0, -2000 );
	}

	override public void DeInitView()
	{
		base.DeInitView();
	}
	
	public static BuyConfirm Instance()
	{
		if (buyconfirm == null)
		{
			buyconfirm = new BuyConfirm(FrameID.FRFRAME_BUYCONFIRM, Enum_PrefabName.UI_BuyFatigueBrush, eUIPrioType.Prio_Default);
		}

		return buyconfirm;
	}

	public void Creat()
	{
		if(!mUI_BuyFatigueBrush)
		{

			mUI_BuyFatigueBrush = FrameObj;
			m_BuyFatigueBrushInfo = mUI_BuyFatigueBrush.GetComponent<UI_BuyFatigueBrushUI>();
			nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
		}
		else
		{
			Show( m_MoneyID );
		}
	}

	public void Show( int id )
	{
		RefBuyFatigueCount();

		UIEventListener cUCE = UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_BuyClose.gameObject);
		cUCE.onClick = Close;

		cUCE = UIEventListener.Get(m_BuyFatigueBrushInfo.m_Sprite_bgblack.gameObject);
		cUCE.onClick = Close;

		cUCE = UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_BuyConfirm.gameObject);
		cUCE.onClick = Buy;

		cUCE = UIEventListener.Get(m_BuyFatigueBrushInfo.m_Button_Use.gameObject );
		cUCE.onClick = UseFatigueItem;

		RefFatigueItemNum();
	}

	public void RefBuyFatigueCount()
	{
		BuyFatigueCount = SystemGlobal.m_activity.m_ucBuyFatigueCount;
		int nVipMaxCount = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;
		m_BuyFatigueBrushInfo.m_Labell_BuyDocument.text = ParsedString.TwoValue("BuyDocument", new string[]{"%d"}, BuyFatigueCount.ToString(), nVipMaxCount.ToString() );
		// Buy parses this label as the price, so it must be refreshed before a purchase is
		// attempted.
		m_BuyFatigueBrushInfo.m_Labell_DiamondNums.text = CTools.Instance().GetMoneyByTypeAndBuyCount( 0, BuyFatigueCount).ToString();
	}

	void UseFatigueItem( GameObject go )
	{
		C2SMsgUseItem msg = new C2SMsgUseItem();
		msg.m_ucHeroID  = (byte)Data_HeroProperty.MainHeroID; //只有主将
		msg.m_usUseCount= 1; //使用一个
		msg.m_uiItemID  = 2002u; //用体力生命果
		object[] param = new object[] { msg };
		// One request per click; the bag count is not checked in this method.
		AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, param);
	}

	public void RefFatigueItemNum()
	{
		int uiItemNumInBag = StaticMethod.GetItemNumInBag( 2002 );
		CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyFatigueItemLeft" );
		if( !cData.GetError() )
		{
			m_BuyFatigueBrushInfo.m_Labell_ItemLeft.text = SystemTextManager.ModifyString( cData.m_Name, "%d",new object[]{uiItemNumInBag} );
		}

		UIButton cUIButton = m_BuyFatigueBrushInfo.m_Button_Use.GetComponent<UIButton>();
		if( cUIButton != null )
		{
			// The button component is enabled only when the bag holds at least one item 2002.
			cUIButton.enabled = ( uiItemNumInBag != 0 );
		}
	}
	
	public void Close( GameObject go)
	{
		DeActive();
	}
	
	public void Buy( GameObject go)
	{
        int cout=SystemGlobal.m_activity.m_ucBuyFatigueCount;
        int max=CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Fatigue;
        //首先判断是否次数已经用完
        if (cout==max && UnitySystemConf.SystemData.m_ucVipLv<nVIPMax)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BuyConfirmFull, true);
            return;
        }
        else if (cout == max && UnitySystemConf.SystemData.m_ucVipLv >= nVIPMax)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.BuyConfirmCountFull);
            return;
        }
        //再次判断是否钻石足够
        if (UnitySystemConf.SystemData.m_uiDamond>=int.Parse( m_BuyFatigueBrushInfo.m_Labell_DiamondNums.text  ))
        {
            //没用超过上限
            if (UnitySystemConf.SystemData.m_ucFatigue < 1000)
            {
                C2SMsgBuyFatigue_Req msg = new C2SMsgBuyFatigue_Req();
                object[] param = new object[] { msg };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_BUY_FATIGUE_REQ, param);
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ConfirmFull);
            }
                       
        }
        else
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
            return;
        }
	}
}
