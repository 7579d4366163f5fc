/*
 * Shows a shared confirmation dialog whose message, confirm-button text and confirm action are
 * chosen by the Enum_RechargeRemind passed to Active. Creat binds the view once and sets the
 * cancel button to close and the confirm button to Buy. Show then fetches text entries by key,
 * turns the literal "/n" markers into line breaks, and rebinds the confirm button per case;
 * afterwards the button is made visible, then hidden for some cases when the iOS review flag is
 * set. ShowDeleteFriend reuses the bound view to replace the text and confirm action directly.
 */
using UnityEngine;
using MisaVia;

class MessageConfirm : UIBasePanel
{
	public GameObject UI_MessageConfirm;
	UI_MessageConfirmUI m_MessageConfirminfo;
	private Enum_RechargeRemind Type;

	public MessageConfirm(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{

	}

	public override void Active( object arg )
	{
		// The argument must be a boxed Enum_RechargeRemind or the cast throws; Show reads this
		// field after activation completes.
		Type = (Enum_RechargeRemind)arg;
		base.Active( arg );
	}

	protected override void ActiveComplete ()
	{
		// Creat binds m_MessageConfirminfo, which Show needs, so it must come first.
		Creat ();
		base.ActiveComplete ();
		Show();
	}

	public override void DeInitView()
	{
		base.DeInitView();
	}

	public void Creat()
	{
		if(!UI_MessageConfirm)
		{
			UI_MessageConfirm = FrameObj;
			m_MessageConfirminfo = UI_MessageConfirm.GetComponent<UI_MessageConfirmUI>();
		}
		// Set on every activation, so cancel always closes and confirm defaults to Buy until Show
		// rebinds it.
		UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyCancel );
		cUIEvent.onClick = Close; //取消
		
		cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
		cUIEvent.onClick = Buy;   //购买
	}
	
	/// <summary>
	/// 此类为缺少货币界面的专用接口
	/// </summary>
	private void Show()
	{
		switch(Type)
		{
		case Enum_RechargeRemind.BuyConfirmFull:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyFatigueMessage3" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			// An early return here also skips the SetActive and iOS checks below, leaving the
			// button as Creat or an earlier Show left it.
			if( cData.GetError() || cButName.GetError() ) return;
			// The text table stores line breaks as the two characters slash and n; they are
			// swapped for a real newline.
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = Buy;   //购买
			break;
		}
		
		case Enum_RechargeRemind.NotEnougMoney:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyFatigueMessage4" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = Buy;   //购买
			break;
		}
		
		case Enum_RechargeRemind.CanCallProFiteer:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyFatigueMessage5" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = Buy;   //购买
			break;
		}
		case Enum_RechargeRemind.CanCallBlackShop:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyFatigueMessage6" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = Buy;   //购买
			break;
		}
		case Enum_RechargeRemind.GoldHand_NotEnougMoney://金手指钻石不足
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "PlayerNameErr5" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			cUIEvent.onClick = Buy;   //购买

			break;
		}
		case Enum_RechargeRemind.GoldHand_NotEnougVIP: //金手指VIP不足 去充钱
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "GetGoldHandVipNotEnough" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			cUIEvent.onClick = Buy;   //购买

			break;
		}
		case Enum_RechargeRemind.BackLogin: //掉线返回
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "SystemMessage2" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			// GoBack logs out instead of closing the dialog.
			cUIEvent.onClick = GoBack;   //返回

			break;
		}
			
		case Enum_RechargeRemind.BuyEliteCount_NotCount:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "UIRechargeVip15" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				// Here the confirm button only closes, the same as cancel.
				cUIEvent.onClick = Close;   //返回
			break;
		}

		//放弃天梯挑战
		case Enum_RechargeRemind.PVPLaddingGiveupTips1:
			{
				CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "PVPLaddingGiveupTips1" );
				CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
				if( cData.GetError() || cButName.GetError() ) return;
				m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
				m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				// Both ladder give-up cases share this handler and differ only in their message
				// text.
				cUIEvent.onClick = PVPLaddingGiveupTips;
				
				break;
			}
		case Enum_RechargeRemind.PVPLaddingGiveupTips2:
			{
				CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "PVPLaddingGiveupTips2" );
				CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
				if( cData.GetError() || cButName.GetError() ) return;
				m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
				m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
				
				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = PVPLaddingGiveupTips;
				
				break;
			}

		case Enum_RechargeRemind.BuyEliteCount_NotEnougVIP:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "UIRechargeVip14" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = GotoBuyDamond;   //购买钻石
			break;
		}
		case Enum_RechargeRemind.BuyEliteCount_NotEnougMoney:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "PlayerNameErr5" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "AtOncePay" );
			if( cData.GetError() || cButName.GetError() ) return;
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;

				UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
				cUIEvent.onClick = GotoBuyDamond;   //钻石买购买
			break;
		}
		case Enum_RechargeRemind.BuyEliteCount:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "BuyConfirmCarbon" );
			CData_AttributeName_Element cButName= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
			if( cData.GetError() || cButName.GetError() ) return;

			// The message holds three %d markers filled with the price, the purchases already made
			// and the VIP allowance.
			var strAttribute= cData.m_Name.Replace("/n","\n");
			EctypePassFrame cEctypePass = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
			int Passid  = Mgr.Prop.WorldMap.PassID;
			int money = cEctypePass.GetBuyPassMoney(Passid);
			int buyEliteCount = Mgr.Prop.WorldMap.GetEliteBuyCount(Passid);
			CData_Vip_Element vip = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
			int maxBuyEliteCount=vip.m_BuyEctype;
			// RemoveEmptyEntries drops an empty leading or trailing part, so the text needs words
			// around every marker to yield the four pieces read below; e.g. "Spend %d diamonds?
			// Bought %d/%d times." splits into "Spend ", " diamonds? Bought ", "/", " times.".
			var vecStrAttribute= strAttribute.Split(new string[]{"%d"},System.StringSplitOptions.RemoveEmptyEntries );

			// With price 50, 2 bought and allowance 5, the example text becomes "Spend 50
			// diamonds? Bought 2/5 times.".
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = vecStrAttribute[0]+money+vecStrAttribute[1]+buyEliteCount+vecStrAttribute[2]+maxBuyEliteCount+vecStrAttribute[3];
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButName.m_Name;
			
			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			cUIEvent.onClick = BuyEliteCount;   //构买精英副本次数
			break;
		}
		//选择英雄界面提示解锁英雄位置的确认框
		case Enum_RechargeRemind.SelHero_TipUnlockHero:
		{
			CData_AttributeName_Element cData = DataHelper.GetValue_ByIndex_AttributeName( "SelHeroPosLockInfo" );
			if( cData.GetError() ) return;

			m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name.Replace("/n","\n");

			// Only the message lookup is error-checked in this case; the button text is used as
			// returned.
			CData_AttributeName_Element cButDesc= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButDesc.m_Name;
			
			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			cUIEvent.onClick = ComFirmUnlockHero;   //确定解锁英雄
			break;
		}
		case Enum_RechargeRemind.LittPk_PatchTip:
		{
			// This lookup returns the string directly, with no error check and no "/n"
			// replacement.
			var strDesc = DataHelper.GetValue_ByIndex_AttributeName2("UpdateResource");
			m_MessageConfirminfo.m_Label_MessageConfirmText.text = strDesc;
			
			var cButDesc= DataHelper.GetValue_ByIndex_AttributeName( "Confirm" );
			m_MessageConfirminfo.m_Label_BuyDiamond.text = cButDesc.m_Name;
			
			UIEventListener cUIEvent = UIEventListener.Get( m_MessageConfirminfo.m_Button_BuyDiamond );
			cUIEvent.onClick = ComfirmPatchLittPk;   //解锁Patch提示
			break;
		}
		}
		
		// Reached only when the case finished without an early return; it undoes a hide left by an
		// earlier iOS-review display.
		m_MessageConfirminfo.m_Button_BuyDiamond.SetActive( true );
		
		//IOS审核个地方必须屏蔽
		if( InitServerConfig.bIosReview )
		{
			// During review the confirm button is hidden for these four cases only; the other
			// cases that confirm to Buy keep it.
			switch(Type)
			{
			case Enum_RechargeRemind.BuyConfirmFull:
			{
				m_MessageConfirminfo.m_Button_BuyDiamond.SetActive( false );
				break;
			}
			case Enum_RechargeRemind.GoldHand_NotEnougVIP:
			{
				m_MessageConfirminfo.m_Button_BuyDiamond.SetActive( false );
				break;
			}
			case Enum_RechargeRemind.BuyEliteCount_NotCount:
			{
				m_MessageConfirminfo.m_Button_BuyDiamond.SetActive( false );
				break;
			}
			case Enum_RechargeRemind.BuyEliteCount_NotEnougVIP:
			{
				m_MessageConfirminfo.m_Button_BuyDiamond.SetActive( false );
				break;
			}
			}
		}
	}
	
	private void GotoBuyDamond(GameObject go)
	{
		// Closes first so the recharge pack opens with this dialog gone.
		DeActive();
		Mgr.UI.Active(FrameID.UI_RechargePack,null); //钻石购买界面
	}
	
	private void BuyEliteCount(GameObject go)
	{
		EctypePassFrame cEctypePass = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
		// The dialog stays open; the purchase itself is left to EctypePassFrame.
		cEctypePass.BuyEctypeEnterCount();
	}
	
	//确定解锁上阵英雄位
	private void ComFirmUnlockHero(GameObject go)
	{
        // Despite the unlock wording, confirming opens the first-recharge frame before this dialog
        // closes.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null);
		DeActive();
	}
	private void ComfirmPatchLittPk(GameObject go)
	{
		DeActive();
		// The dialog closes before the patch starts.
		LittlePackage.awakePatch();
	}

	private void GoBack(GameObject go)
	{
		// FindGameObjectWithTag returns null when no object has the tag, so GetComponent is only
		// called when it was found.
		GameObject cMainCityObj = GameObject.FindGameObjectWithTag("MainCityLogic");
		UIMainCity cUIMainCity = cMainCityObj != null ? cMainCityObj.GetComponent<UIMainCity>() : null;
		if (cUIMainCity != null)
		{
			// Clears the main city's data before the logout request is sent.
			cUIMainCity.ClearData();
		}

		C2SMsgReqLogout cMsgLogout = new C2SMsgReqLogout();
		object[] param = new object[]{cMsgLogout};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQUESTLOGOUT, param );
		//设置本地在登录阶段
		UnitySystemConf.SystemData.m_curGameState = GameState.NotInGame;
		//返回登录界面
		GameAllEx.Instance.GotoLoginScene();
	}

	private void Close(GameObject go)
	{
		DeActive();
	}

    //发放弃天梯挑战确定
    void PVPLaddingGiveupTips(GameObject go) 
    {
        C2SReqLadderQuitExam cMsg = new C2SReqLadderQuitExam();
        object[] param = new object[] { cMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LADDER_QUIT_EXAM, param);
        // The quit request is sent before the dialog closes.
        Close(null);
    }
	private void Buy(GameObject go)
	{
		Close(null);
        // Also deactivates the GoldHand panel, whichever case opened this dialog, before opening
        // the recharge pack.
        Mgr.UI.GetPanel<GoldHand>(FrameID.FRAME_GOLDHAND).DeActive();
		Mgr.UI.Active(FrameID.UI_RechargePack,null); //商店购买界面
	}
    /// <summary>
    /// Must be called after activation has completed: it needs the view bound by Creat, and a later
    /// Show would overwrite both the text and the confirm handler.
    /// </summary>
    public void ShowDeleteFriend(uint accId)
    {
        var cData = CData_AttributeName.GetInstance().GetValue_ByIndex("FriendDeleteTips");
        // Unlike Show, this text is used without the "/n" replacement.
        m_MessageConfirminfo.m_Label_MessageConfirmText.text = cData.m_Name;

        // The account id is copied into a local that the click lambda captures and sends when the
        // player confirms.
        var curAccId = accId;
		UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyDiamond).onClick = (o) =>
        {
            CFriendSystem.Instance.SendMsgDeleteFriend(curAccId);
            Close(null);
		};

    }
}
