/*
 * Drives a lucky-draw scene panel in which the player picks a gold, diamond or VIP box, pays or
 * uses a free draw, and then watches the rewards appear one by one. ActiveComplete reads the draw
 * config and scene anchors, loads the box prefabs asynchronously, and wires NGUI click handlers.
 * Clicking a box tweens it to the middle and opens its buy panel, and a buy button sends a draw
 * request. The server answers through S2CBarInfo, which updates free counts and cooldown timers,
 * and through GetGoods and S2CluckDraw, which fill m_goodsList and start the reveal. The reveal is
 * a chain of coroutines that shares index and interputShow and pauses for hero rewards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Game;

/// <summary>
/// Kept as a singleton through m_Instance. Most methods reach their widgets through heroLuckDraw,
/// so they need the frame object to be loaded.
/// </summary>
internal class UI_HeroLuckDraw : UIBasePanel
{
	/// <summary>
	/// The numeric values are sent as draw IDs in CSMsgReqLuckDraw and used as keys into the
	/// Luckdraw config. BT_MONEY (1) and BT_DIAMAND (11) also serve as the gameTimeList keys for
	/// the two free-draw timers, which is why SetTimeOver can cast a timer key back to BarType.
	/// </summary>
	public enum BarType
	{
		BT_NULL	= 0,
		BT_MONEY = 1,
		BT_MONEY2 = 2,
		BT_DIAMAND =11,
		BT_DIAMAND2=12,
		BT_VIP=21,
		BT_909 = 31, 	//免费的小道具
		BT_910 = 32, 	//十倍的小道具
	};
	
	/// <summary>
	/// The integer values 1–3 are passed to SetSceneEffect and LuckyHead.SetHeroIds, so reordering
	/// the members changes which scene effect is lit.
	/// </summary>
	public enum MnyType
	{
		MY_NULL,
		MT_GOLD,
		MT_DIAMAND, 
		MT_VIP,
	}
	
	public enum	Part
	{
		Part_Null,
		Part_Left, 
		Part_Right,
		Part_Middle,
	}
	
	private static UI_HeroLuckDraw m_Instance = null;
	
	public float showIconTime = 2.0f;
	public GameObject cameraTrans;
	public Vector3 cameraPos;
	public Vector3 cameraTargetPos;
	public string goldBoxName;
	public string diamandBoxName;
	public string vipBoxName;
	public GameObject startEffetObj;
	public GameObject startIdleEffetObj;
	public string idleAnim="idle";
	public string startAnim="start";
	public string startIdleAnim="start_idle";
	public string startEffect="LuckDraw_start";
	public string startIdleEffect="LuckDraw_start_idle";
	public string headChangeEff="LuckDraw_change";
	public string startRadio="luckdraw_start";
	public string itemRadio="luckdraw_getitem";
	public MeshRenderer[] meshRenderList;
	public GameObject GoldBox;
	public GameObject DiamandBox;
	public GameObject VIPBox;
	
	public RoleAnimation GoldBoxAnim;
	public RoleAnimation DiamandBoxAnim;
	public RoleAnimation VIPBoxAnim;
	public TweenPosition GoldBoxTween;
	public TweenPosition DiamandBoxTween;
	public TweenPosition VIPBoxTween;
	private GameObject showPosObj;
	public Vector3 GoldBoxPos1;
	public Vector3 DiamandBoxPos1;
	public Vector3 VIPBoxPos1;
	public Vector3 ShowBoxPos2;
	public GameObject lPosObj;
	public GameObject rPosObj;
	
	/// <summary>
	/// Hero head icon IDs per box, filled from the config's m_HeroheadBG in LuckDrawViewInfo; the
	/// VIP entry is then replaced by RefVipHeroheadBG.
	/// </summary>
	public Dictionary<MnyType, int[]> m_HeadList = new Dictionary<MnyType, int[]>();
	private List<GameObject> m_HeadObj = new List<GameObject>();
	private List<GameObject> m_HeadChangeObj = new List<GameObject>();
	/// <summary>
	/// Per-box tint as four bytes ordered alpha, red, green, blue; SetMaterialColor divides each by
	/// 255.
	/// </summary>
	public Dictionary<MnyType, int[]> m_MatericalColorList = new Dictionary<MnyType, int[]>();
	/// <summary>
	/// Material instance name that SetMaterialColor matches exactly; only materials with this name
	/// are tinted.
	/// </summary>
	public string mtName = "yb_CJ02_map_01_JS_pintai (Instance)";
	public string buttonFreeTxt = "";
	public string buttonFreeCntLeftTxt = "";
	/// <summary>
	/// The draw type of the button currently in use; SendClickMsg only changes it for the length of
	/// a request and restores it afterwards.
	/// </summary>
	public BarType bType = BarType.BT_MONEY;
	/// <summary>
	/// The draw type actually sent in the last request, which may be a ticket type; S2CluckDraw
	/// uses it to bump diamond counters and task progress.
	/// </summary>
	public BarType bRealType = BarType.BT_MONEY;
	private GameObject itembg1;         //1次抽奖背景
	private GameObject itembg10;        //10次抽奖背景
	private GameObject itemPos1;
	private GameObject itemPos10;
	protected GameObject middleObj;
	/// <summary>
	/// The box that is currently open; MY_NULL means no box has been picked since the panel opened
	/// or closed.
	/// </summary>
	public MnyType mType = MnyType.MY_NULL;
	public bool isPlayingEffect=false;
	private bool isMoveCamera;
	protected List<GoodsInfo> m_goodsList = new List<GoodsInfo>();

	public string buttonbuy1Lab = "UILuckdrawBuy1Time";
	public string buttonbuy1AgainLab = "UILuckdrawBuy1TimeAgain";
	public string buttonbuy10Lab = "UILuckdrawBuy10Time";
	public string buttonbuy10AgainLab = "UILuckdrawBuy10TimeAgain";
	public string goldBigTip = "UILuckdrawBigTip_gold";
	public string diamandFirseBigTip = "UILuckdrawBigTip_diamondfrist";
	public string diamandBigTip ="UILuckdrawBigTip_diamond";
	public string vipBigTip = "UILuckdrawBigTip_vip";
	public string simpleTip = "UILuckdrawSimpleTipBuyTime";
	public string goldSimpletip = "UILuckdrawSimpleTipGold";
	public string timeFreeTxt = "UILuckdrawBuy1TimeFree";
	public string timeFreeLeft = "UILuckdrawBuy1TimeFreeLeft";
	public string[] simpleTipTxt;
	public bool openView=false;
	
	public Vector3 pos0Free;
	public Vector3 pos1Free;
	public Vector3 pos0Time;
	public Vector3 pos1Time;
	public Vector3 pos10Time;
	
	public GameObject lObj;
	public GameObject rObj;
	public GameObject NomalEff;
	public GameObject GoldEff;
	public GameObject DiamondEff;
	public GameObject VIPEff;
	public GameObject ActEff;
	private GameObject musicobj=null;
	private float fTimeTemp;
	/// <summary>
	/// One-second send throttle: SendClickMsg sets it together with fTimeTemp, and Update clears it
	/// once more than one second has passed.
	/// </summary>
	public bool bMsgCD=false;
	/// <summary>
	/// Free-draw state copied from the last S2CBarInfo. The two LastTime values are remaining
	/// cooldown seconds, and zero means no cooldown is running.
	/// </summary>
	public byte NormalFreeCount;
	public uint NormalFreeLastTime;
	public uint GoldFreeLastTIme;
	public byte GoldNextLuckyCnt;

	private GameObject m_model1;
	private GameObject m_model2;
	private List<GameObject> m_HeroSouls = new List<GameObject>();
	
	/// <summary>
	/// Default VIP level needed for the hot-hero buttons; InitView overrides it from the
	/// HotHeroVIPLimit parameter.
	/// </summary>
	private int nVipLimit = 3;
	/// <summary>
	/// Five soul-icon anchors set in InitView; ShowSouls fills them, and ShowBox and
	/// ChangeModelShow toggle them.
	/// </summary>
	private GameObject[] usPos;
	
	/// <summary>
	/// End of the hot-hero event, built in InitView and counted down by CalTime1s.
	/// </summary>
	private System.DateTime dt_End;
	private string strDay = string.Empty;
	private string strTimeText = string.Empty;
	
	private float fTimeTemp1s = 0.0f;
	
	private GameObject m_ObjTicket;
	
	private bool bInitScreenAdapt = false;
	/// <summary>
	/// Original top-background position, cached once so that repeated screen adapts offset from the
	/// same base rather than accumulating.
	/// </summary>
	private Vector3 m_TopBGVec3;
	
	/// <summary>
	/// Together with showbtn, delays the Confirm button: Update shows it about one second after
	/// showbtn is set.
	/// </summary>
	private float showConfirmTime;
	private bool showbtn;
	public GameObject selectBox;
	/// <summary>
	/// True while a draw result is on screen; GetGoods uses it to clear the previous icons, and
	/// OnSure resets it.
	/// </summary>
	private bool buyAgain;
	
	public float maxDiatanceDelta=5;
	public float maxDiatanceDelta2=2;
	private ArrayList heroList = new ArrayList();
	/// <summary>
	/// Running free-draw cooldowns keyed by BarType value (1 gold, 11 diamond). A key being present
	/// means that free draw is not yet available; OnTimeOver removes the key.
	/// </summary>
	public Dictionary<int,TimeBase> gameTimeList = new Dictionary<int, TimeBase>();
    /// <summary>
    /// Registers itself as the singleton, so a frame created by the UI manager replaces any
    /// instance made earlier by GetInstance.
    /// </summary>
    public UI_HeroLuckDraw(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
    {
		m_Instance = this;
		bHistory = true;
    }
	/// <summary>
	/// Null whenever the frame object is not loaded yet; callers that skip the null check assume
	/// the panel is active.
	/// </summary>
	private UI_HeroLuckDrawUI heroLuckDraw
	{
		get
		{
			if(!FrameObj) return null;
			return FrameObj.GetComponent<UI_HeroLuckDrawUI>();
		}
	}
	
	/// <summary>
	/// Lazily creates the panel bound to FRAME_BAR and the bar prefab when no instance exists yet.
	/// </summary>
	public static UI_HeroLuckDraw GetInstance()
	{
		if (null == m_Instance)
		{
			m_Instance = new UI_HeroLuckDraw(FrameID.FRAME_BAR, Enum_PrefabName.UI_BarPrefab);
		}
		return m_Instance;
	}
	
	/// <summary>
	/// openView must be true before base.Active runs, because GetGoods drops any reward messages
	/// while it is false.
	/// </summary>
	public override void Active(object arg)
	{
		openView=true;
		base.Active(arg);//转调父类方法
		bMsgCD=false;
	}
	
	/// <summary>
	/// Order matters: LuckDrawViewInfo reads the box prefab names from config before SpawnBox loads
	/// them, and LuckyHeadEffect recreates m_HeadObj, which DeActive set to null. The bar music
	/// starts only outside the bar tutorial and only if it is not already playing.
	/// </summary>
	protected override void ActiveComplete()
	{
		base.ActiveComplete();

			if (!CTutorial.InNeedGuide(CTutorial.barid)&&musicobj == null)
			{
				musicobj = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ENTERBAR);
				
			}
		LuckDrawViewInfo();
		SpawnBox();
		LuckyHeadEffect();
		SetBtnCollider(true);
		ShowRedPoint();
		ShowSouls();
		heroLuckDraw.m_HotHeroTip.SetActive(false);
		heroLuckDraw.m_HotHeropos1.SetActive(false);
		heroLuckDraw.m_HotHeropos2.SetActive(false);
		heroLuckDraw.m_Button_RewardShow.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shifts the top background vertically by the adapter's delta Y. It does nothing when the
	/// adapter is neither full-screen nor camera-FOV based, in which case no offset is applied.
	/// </summary>
	public override void SetScreenAdapt()
	{
		
		if (null == heroLuckDraw)
			return;
		
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		if (false == screenAdapt.m_bUseFullScreen
			&& true == screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		if (false == bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_TopBGVec3 = heroLuckDraw.m_TopBG.transform.localPosition;
		}
		float x = m_TopBGVec3.x;
		float y = m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = m_TopBGVec3.z;
		heroLuckDraw.m_TopBG.transform.localPosition = new Vector3(x, y, z);
	}
	
	/// <summary>
	/// Resolves config-driven values once per view: the soul anchors, the hot-hero end time, the
	/// VIP limit and the countdown label texts.
	/// </summary>
	protected override void InitView()
	{
		base.InitView();
		SetScreenAdapt();
		usPos=new GameObject[]{heroLuckDraw.m_HotSoulpos,heroLuckDraw.m_HotSoulpos_2,heroLuckDraw.m_HotSoulpos_3,
								heroLuckDraw.m_HotSoulpos_4,heroLuckDraw.m_HotSoulpos_5};
		CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(4);
		if (!element.GetError())
		{
			// m_EndDate packs year, month, day and hour as decimal digits (YYYYMMDDHH). The
			// divisions and remainders peel off each field, and minutes and seconds are zero.
			dt_End = new DateTime(element.m_EndDate/1000000, element.m_EndDate%1000000/10000, element.m_EndDate%10000/100, element.m_EndDate%100, 0, 0);
		}
		
		CData_ParameterConfig_Element element_param = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HotHeroVIPLimit");
		if (!element_param.GetError())
		{
			// int.Parse throws if the config value is not a plain integer.
			nVipLimit = int.Parse(element_param.m_Value);
		}
		
		CData_AttributeName_Element element_attr = DataHelper.GetValue_ByIndex_AttributeName("HotHeroVIPLimit");
		if (!element_attr.GetError())
		{
			heroLuckDraw.m_Label_VIPlimit.text = SystemTextManager.ModifyString(element_attr.m_Name, "%d", nVipLimit);
		}
		element_attr = DataHelper.GetValue_ByIndex_AttributeName("UILuckdrawLeftTime");
		if (!element_attr.GetError())
		{
			strTimeText = element_attr.m_Name+"\n";
		}
		element_attr = DataHelper.GetValue_ByIndex_AttributeName("Day");
		if (!element_attr.GetError())
		{
			strDay = element_attr.m_Name;
		}
	}

	/// <summary>
	/// Returns at once if the frame is already hidden. Otherwise it parks the three buy panels at
	/// y=-300 and clears the per-visit state. m_HeadObj becomes null, so LuckyHeadEffect must run
	/// before SetHeroCardInfo is used again.
	/// </summary>
	public override void DeActive()
	{
		if(!frameObj.activeSelf) return;

		heroLuckDraw.m_GoldBuy.transform.localPosition = heroLuckDraw.m_DiamondBuy.transform.localPosition = heroLuckDraw.m_UltimateBuy.transform.localPosition = new Vector3(0f,-300f,0f);
		m_HeadObj.Clear();
        m_HeadObj = null;
		m_HeadList.Clear();
		m_MatericalColorList.Clear();
		isMoveCamera = false;
		openView = false;
		middleObj = null;
		m_HeadChangeObj.Clear();
		mType = MnyType.MY_NULL;
		
        base.DeActive();
	}
	/// <summary>
	/// Runs every frame. It clears the send throttle, eases the camera, shows the Confirm button
	/// after its delay, and calls CalTime1s about once per second.
	/// </summary>
	public override void Update()
	{
		if (bMsgCD&&Time.time-fTimeTemp>1)
		{
			bMsgCD=false;
		}
		if (isMoveCamera)
		{
			// Lerp moves a fraction maxDiatanceDelta2×deltaTime of the remaining distance each
			// frame, so the camera slows as it nears cameraTargetPos.
			cameraTrans.transform.position = Vector3.Lerp(cameraTrans.transform.position, cameraTargetPos, maxDiatanceDelta2*Time.deltaTime);
			float distance = Vector3.Distance(cameraTrans.transform.position, cameraTargetPos);
			
			if (distance <= 0f)
			{
				isMoveCamera = false;
			}
		}
		
		if(showbtn)
		{
			showConfirmTime += Time.deltaTime;
			// Floor equals 1 once at least one second, and less than two, has built up since
			// showbtn was set.
			if(Mathf.FloorToInt(showConfirmTime) == 1)
			{
				showbtn = false;
				showConfirmTime = 0;
				heroLuckDraw.m_Button_Confirm.SetActive(true);
			}
		}
		
		base.Update();
		
		if (Time.time-fTimeTemp1s>1.0f)
		{
			CalTime1s();
			fTimeTemp1s=Time.time;
		}
	}
	
	/// <summary>
	/// ts is now minus the end time, so it is negative while the event is running, and its parts
	/// are negated into positive values. For example, 1 day 2 h 3 min 4 s remaining renders as "1
	/// &lt;Day&gt; 02:03:04". Hours, minutes and seconds below 10 are zero-padded.
	/// </summary>
	private void CalTime1s()
	{
		TimeSpan ts = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
		string countdownText = string.Empty;
		int hour = -ts.Hours;
		int minute = -ts.Minutes;
		int second = -ts.Seconds;
		int day = -ts.Days;
		
		// Once the end time has passed, the span turns positive and both labels show "0" in place
		// of a countdown.
		if(ts.TotalSeconds > 0)
		{
			heroLuckDraw.m_Label_HotHeroTipEndTime_Out.text = "0";
			heroLuckDraw.m_Label_HotHeroTipEndTime.text = "0";
			return;
		}
		if (day>=0 && -ts.TotalSeconds >= 0)
		{
			if (-ts.Days>0)
			{
				countdownText += -ts.Days+" "+strDay+" ";
			}
			if(hour<10)
			{
				countdownText += "0" + hour.ToString()+ ":";
			}else
			{
				countdownText += hour.ToString()+ ":";
			}
			if(minute<10)
			{
				countdownText += "0" + minute.ToString()+ ":";
			}else
			{
				countdownText += minute.ToString()+ ":";
			}
			if(second<10)
			{
				countdownText += "0" + second.ToString();
			}else
			{
				countdownText += second.ToString();
			}
		}
		
		heroLuckDraw.m_Label_HotHeroTipEndTime_Out.text = strTimeText + countdownText;
		heroLuckDraw.m_Label_HotHeroTipEndTime.text = strTimeText + countdownText;
	}
	
	/// <summary>
	/// Cancels a pending Confirm reveal and resets its timer.
	/// </summary>
	public void SetShowBtn()
	{
		showbtn = false;
		showConfirmTime=0;
	}
	
	/// <summary>
	/// A gold free draw needs free uses left, a diamond free draw needs no cooldown, and every
	/// other type reports false.
	/// </summary>
	public bool IsHaveFreeCnt(BarType type)
	{
		if(type == BarType.BT_MONEY)
			return NormalFreeCount>0;
		else if(type == BarType.BT_DIAMAND)
			return GoldFreeLastTIme==0;
		
		return false;
	}
	
	/// <summary>
	/// Sets the outside-panel indicators for each box in one of three states: no free gold uses
	/// left (all hidden), a cooldown running (timer label), or free now (red dot plus "left n/max"
	/// text). It then pushes the combined dot and the hot-hero dot to the main city.
	/// </summary>
	public void ShowRedPoint()
	{
		bool isShowMoney = false;
		bool isShowDiamond = false;
		
		if(NormalFreeCount == 0)
		{
			isShowMoney = false;
			
			if(heroLuckDraw)
			{
				heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(false);
				heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
				heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(false);
			}
		}
		else if(gameTimeList.ContainsKey(1))
		{
			isShowMoney = false;
			
			if(heroLuckDraw)
			{
				heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(false);
				heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(true);
				heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(false);
			}
		}
		else
		{
			isShowMoney = true;
			
			if(heroLuckDraw)
			{
				heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(true);
				heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
				heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(true);
				// For example, 3 uses left and an m_Freetime of 5 reads prefix + "3/5".
				heroLuckDraw.m_Label_goldBuy1TimeFree_Out.text = buttonFreeCntLeftTxt + NormalFreeCount.ToString() + "/" + GetData(BarType.BT_MONEY).m_Freetime.ToString();
			}
		}
		
		if(gameTimeList.ContainsKey(11))
		{
			isShowDiamond = false;
			
			if(heroLuckDraw)
			{
				heroLuckDraw.m_Sprite_diamandFreeReadyPoint.gameObject.SetActive(false);
				heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.gameObject.SetActive(true);
				heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.gameObject.SetActive(false);
			}
		}
		else
		{
			isShowDiamond = true;
			
			if(heroLuckDraw)
			{
				heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
				heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.gameObject.SetActive(true);
				heroLuckDraw.m_Sprite_diamandFreeReadyPoint.gameObject.SetActive(true);
				// The diamond text shows m_Freetime on both sides of the slash.
				heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.text = buttonFreeCntLeftTxt + GetData(BarType.BT_DIAMAND).m_Freetime + "/" + GetData(BarType.BT_DIAMAND).m_Freetime;
			}
		}
		
		bool bOpen = CTools.Instance().IsOpenFunction(4);
		// The city dot shows when either box has a free draw ready.
		UI_CityMainLogic.Instance().SetPointVisible((isShowMoney ? true : isShowDiamond));
		UI_CityMainLogic.Instance().SetHotHeroPointVisible(bOpen);
	}
	
	///////////////////////////////////////
	public void S2CBarInfo(S2CMsgResLuckDrawInfo barinfo)
	{
		uint nowTicks = CTools.Instance().GetSeverTime();
		System.DateTime dt1970 = new System.DateTime(1970, 1, 1);
		
		System.DateTime dateTimeNow;
		
		dateTimeNow = dt1970.AddSeconds(nowTicks);
		dt1970 =   dateTimeNow.ToLocalTime();
		
		
		NormalFreeCount = barinfo.m_ucNormalFreeCount;
		NormalFreeLastTime = barinfo.m_uiNormalFreeLastTime;
		GoldFreeLastTIme = barinfo.m_uiGoldFreeLastTIme;
		GoldNextLuckyCnt = barinfo.m_ucGoldNextLuckyCnt;
		
		TimeBase timeBase = null;
		
		// A gold timer runs only while free uses remain; with zero uses, ShowRedPoint hides the
		// gold free state anyway.
		if(NormalFreeLastTime > 0 && NormalFreeCount > 0)
		{
			DateTime startTime = dt1970.AddSeconds(NormalFreeLastTime);
			DateTime NormalTime = startTime.ToLocalTime();
			GameTimeMgr.Instance.SetTimeBase(frameObj, new TimecallBack(OnTime), new TimeOverCallBack(OnTimeOver), 1, NormalTime);
			
			timeBase = new TimeBase();
			timeBase.needTime = (int)NormalFreeLastTime;
			timeBase.TimeType = 1;
			timeBase.finishtime = NormalTime;
			
			if(!gameTimeList.ContainsKey(timeBase.TimeType))
			{
				gameTimeList.Add(timeBase.TimeType, timeBase);
			}
			else
			{
				gameTimeList[timeBase.TimeType] = timeBase;
			}
		}
		
		if(GoldFreeLastTIme > 0)
		{
			DateTime startTime = dt1970.AddSeconds(GoldFreeLastTIme);
			DateTime GoldTime = startTime.ToLocalTime();
			GameTimeMgr.Instance.SetTimeBase(frameObj, new TimecallBack(OnTime), new TimeOverCallBack(OnTimeOver), 11, GoldTime);
			
			timeBase = new TimeBase();
			timeBase.needTime = (int)GoldFreeLastTIme;
			timeBase.TimeType = 11;
			timeBase.finishtime = GoldTime;
			
			if(!gameTimeList.ContainsKey(timeBase.TimeType))
			{
				gameTimeList.Add(timeBase.TimeType, timeBase);
			}
			else
			{
				gameTimeList[timeBase.TimeType] = timeBase;
			}
		}
		
		ShowRedPoint();
		
		// When the reply follows a draw while the panel is open, it re-arms the Confirm delay,
		// reopens the buy view, switches the buttons to "again" mode and re-enables closing.
		if(FrameObj != null && actived)
		{
			showbtn = true;
			SetBoxViewVisble(mType, true);
			BtnResultVisible(true);
			ButtonCondition(bType);
			heroLuckDraw.m_Close.collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Timer tick from GameTimeMgr. arg is a pair of the remaining TimeSpan and the timer key.
	/// TotalHours is not capped at 24, so 26.5 hours shows as "26:30:00".
	/// </summary>
	void OnTime(object arg)
	{
		object[] objs = (object[]) arg;
       	TimeSpan ts = (TimeSpan)objs[0];
	    
       	int actitime = (int)objs[1];
		
		int hour = (int)ts.TotalHours;
		int minute = ts.Minutes;
		int second = ts.Seconds;
		
		SetTimeLabel(actitime, hour.ToString("D2") + ":" + (minute).ToString("D2") + ":" + (second).ToString("D2"));
	}
	
	/// <summary>
	/// When a cooldown expires, its key is removed so the free draw counts as available, and the
	/// buttons and dots are refreshed.
	/// </summary>
	void OnTimeOver(object arg)
	{
		int Index = (int)arg;
		
		if(gameTimeList.ContainsKey(Index))
		{
			gameTimeList.Remove(Index);
		}
		
		SetTimeOver(Index);
	}
	
	public void ClearData()
	{
		gameTimeList.Clear();
	}
	
	/// <summary>
	/// Requests fresh free counts and cooldowns, which come back through S2CBarInfo.
	/// </summary>
	void SendBarInfoMsg()
	{
		CSMsgReqDrawInfo _msg = new CSMsgReqDrawInfo();

		object[] arg = { _msg };
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DRAWINFO, arg);
	}
	
	//luckdrawResult
	public void S2CluckDraw(bool bOK, bool bHot=false)
	{
		if (bOK)
		{
			isPlayingEffect=true;
			CallBackAnimation();
			heroLuckDraw.m_GetItemBG.SetActive(true);
			heroLuckDraw.m_Label_HotHeroSimpleTip.gameObject.SetActive(false);
			heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
			heroLuckDraw.m_Button_Confirm.SetActive(false);
			// VIP has no box animation, so it goes straight to the goods reveal.
			if(mType != MnyType.MT_VIP)
			{
				PlayBoxAnim(mType, startAnim, true);
			}
			else
			{
				PlayGoodsEffect();
			}
			SendBarInfoMsg();
			if(bRealType == BarType.BT_DIAMAND){
				UnitySystemConf.SystemData.m_uiBarDiamandNum++;
			}
			// When this is a repeat draw, the Confirm button is kept hidden and its pending
			// delayed reveal is cancelled.
			if(buyAgain){
				SetShowBtn();
				heroLuckDraw.m_Button_Confirm.SetActive(false);
			}
			
			if(bRealType == BarType.BT_DIAMAND2){
				UnitySystemConf.SystemData.m_uiBarDiamandNum += 10;
			}
			if(bRealType == BarType.BT_DIAMAND || bRealType== BarType.BT_MONEY)
			{
				TaskFrame tf = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
				if (tf != null)
				{
					tf.RefreshTask(new int[]{9}, new int[]{1});	
				}
			}
			else if(bRealType== BarType.BT_DIAMAND2 || bRealType== BarType.BT_MONEY2)
			{
				TaskFrame tf = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
				if (tf != null)
				{
					tf.RefreshTask(new int[]{9}, new int[]{10});	
				}
			}

			
		}
		SetBoxViewVisble(mType, false);
	}
	
	/// <summary>
	/// Returns null for MY_NULL or a box whose prefab has not loaded yet.
	/// </summary>
	private GameObject GetCurBoxObj(MnyType type)
	{
		GameObject boxObj = null;
		if (type == MnyType.MT_GOLD)
			boxObj = GoldBox;
		else if (type == MnyType.MT_DIAMAND)
			boxObj = DiamandBox;
		else if (type == MnyType.MT_VIP)
			boxObj = VIPBox;
		return boxObj;
	}
	
	/// <summary>
	/// Starts the reveal and locks the arrow and close buttons until the reveal finishes.
	/// </summary>
	private void CallBackAnimation()
	{
		BoxAnimationOver();
		heroLuckDraw.m_Button_left.collider.enabled = false;
		heroLuckDraw.m_Button_right.collider.enabled = false;
		heroLuckDraw.m_Close.collider.enabled=false;
	}
	
	private void BoxAnimationOver()
	{
		PlayGoodsEffect();
		buyAgain=true;
		isPlayingEffect=false;
	}
	
	/// <summary>
	/// isShow true hides the reward background and shows the boxes; false does the reverse.
	/// </summary>
	public void HidePanel(bool isShow, bool playAnim = false)
	{
		heroLuckDraw.m_GetItemBG.SetActive(!isShow);
		SetBoxVisible(!isShow, playAnim);
	}

	/// <summary>
	/// The VIP box is toggled only when the player's VIP level meets the config's m_ShowNeedVIP.
	/// playAnim also returns the gold and diamond boxes to idle.
	/// </summary>
	void SetBoxVisible(bool isshow, bool playAnim = false)
	{
		if (null != GoldBox)
			GoldBox.SetActive(isshow);
		if (null != DiamandBox)
			DiamandBox.SetActive(isshow);
		if(UnitySystemConf.SystemData.m_ucVipLv >=  GetData(BarType.BT_VIP).m_ShowNeedVIP)
		{
			if (null != VIPBox)
				VIPBox.SetActive(isshow);
			PlayBoxAnim(MnyType.MT_VIP, idleAnim, true);
		}
			
			if(playAnim)
			{
				PlayBoxAnim(MnyType.MT_GOLD, idleAnim, true);
				PlayBoxAnim(MnyType.MT_DIAMAND, idleAnim, true);
			}
	}	
	
	/// <summary>
	/// Called when every reward icon has been shown. It empties the goods list and switches the buy
	/// panel into its "again" layout.
	/// </summary>
	public void SetBuyAgainButton()
	{
		showbtn = true;
		m_goodsList.Clear();
		SetBoxViewVisble(mType, true);
		BtnResultVisible(true);
		ButtonCondition(bType);
		heroLuckDraw.m_Close.collider.enabled = true;
	}
	
	/// <summary>
	/// visble true is the result layout. The button for the other draw count is hidden, and the
	/// button that was used moves to x=0 (pos0Time) with an "again" label. False restores the
	/// captured original positions and the normal labels.
	/// </summary>
	public void BtnResultVisible(bool visble)
	{
		if(bType == BarType.BT_MONEY2 ||bType == BarType.BT_DIAMAND2){
			if(mType == MnyType.MT_GOLD)
			{
				heroLuckDraw.m_Button_GoldBuy1Time.SetActive(!visble);
				heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(!visble);
			}else if(mType ==MnyType.MT_DIAMAND) 
			{
				heroLuckDraw.m_Button_DiamondBuy1Time.SetActive(!visble);
				heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(!visble);
			}
		}
		if(bType == BarType.BT_DIAMAND||bType == BarType.BT_MONEY){
			if(mType == MnyType.MT_GOLD)
			{
				heroLuckDraw.m_Button_GoldBuy10Time.SetActive(!visble);
			}else if(mType ==MnyType.MT_DIAMAND) 
			{
				heroLuckDraw.m_Button_DiamondBuy10Time.SetActive(!visble);
			}
		}
		switch(bType)
		{
		case BarType.BT_MONEY:
			
			heroLuckDraw.m_Label_GoldBuy1TimeText.text = visble?GetAttributeNamext(buttonbuy1AgainLab):GetAttributeNamext(buttonbuy1Lab);
			heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition = visble ? pos0Time : pos1Time;
			heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition = visble ? pos0Free : pos1Free;
						break;
		case  BarType.BT_MONEY2:
			heroLuckDraw.m_Button_GoldBuy10Time.transform.localPosition = visble ? pos0Time : pos10Time;
			heroLuckDraw.m_Label_GoldBuy10TimeText.text = visble?GetAttributeNamext(buttonbuy10AgainLab):GetAttributeNamext(buttonbuy10Lab);
			break;
		case  BarType.BT_DIAMAND:
			heroLuckDraw.m_Label_DiamondBuy1TimeText.text = visble?GetAttributeNamext(buttonbuy1AgainLab):GetAttributeNamext(buttonbuy1Lab);
			heroLuckDraw.m_Button_DiamondBuy1Time.transform.localPosition = visble ? pos0Time : pos1Time;
			heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.transform.localPosition = visble ? pos0Free : pos1Free;
			break;
		case  BarType.BT_DIAMAND2:
			heroLuckDraw.m_Button_DiamondBuy10Time.transform.localPosition = visble ? pos0Time : pos10Time;
			heroLuckDraw.m_Label_DiamondBuy10TimeText.text = visble?GetAttributeNamext(buttonbuy10AgainLab):GetAttributeNamext(buttonbuy10Lab);
			break;
		case  BarType.BT_VIP:
			heroLuckDraw.m_Label_UltimateBuy1TimeText.text = visble?GetAttributeNamext(buttonbuy1AgainLab):GetAttributeNamext(buttonbuy1Lab);
			break;
		}
	}

	/// <summary>
	/// Writes the countdown into both the in-panel and outside labels for timer key 1 (gold) or 11
	/// (diamond); other keys are ignored.
	/// </summary>
	public void SetTimeLabel(int type, string txt, bool end = false)
	{
		if(type == 1)
		{
			if(heroLuckDraw != null)
			{
				if(heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft)
					heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.text = txt + buttonFreeTxt;
				
				if(heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out)
					heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.text = txt + buttonFreeTxt;
			}
		}
		else if(type == 11)
		{
			if(heroLuckDraw != null)
			{
				if(heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft)
					heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.text = txt + buttonFreeTxt;
				
				if(heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out)
					heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.text = txt + buttonFreeTxt;
			}
		}
	}
	
	/// <summary>
	/// key is a gameTimeList key, and those match the BT_MONEY and BT_DIAMAND values, so the cast
	/// gives the right bar type.
	/// </summary>
	public void SetTimeOver(int type)
	{
		if(frameObj!= null && frameObj.activeSelf)
			ButtonCondition((BarType)type);
		
		ShowRedPoint();
	}
	
	/******************LUCK DRAW******************/
	
	private void SpawnBox()
	{
		if (null != GoldBox && null != DiamandBox && null != VIPBox)
			return;
		
		string resName = goldBoxName;
		
		for(int i = 0; i < 2; i++)
		{
			if(i == 0)
				resName = goldBoxName;
			else if(i == 1)
				resName = diamandBoxName;
			else if(i == 2)
				resName = vipBoxName;
			
			Game.ResourceManager.Instance.AddTaskLoad(resName, GetBoxCallBack);
		}
	}
	
	/// <summary>
	/// Identifies the loaded prefab by comparing its name with the configured box names, then
	/// spawns it at that box's origin point. The TweenPosition is disabled so the box stays put
	/// until BoxMoving starts it. After each load the VIP box visibility is re-evaluated.
	/// </summary>
	void GetBoxCallBack (UnityEngine.Object boxPrefab)
	{
		if (null == boxPrefab)
		{
			ILog.Debug("Load Model failed!");
			return;
		}
		if(boxPrefab.name.Equals(goldBoxName))
		{
			GoldBox = (GameObject)GameObject.Instantiate(boxPrefab, GoldBoxPos1, Quaternion.identity);
			
			if(null == GoldBoxAnim)
		       	GoldBoxAnim = GoldBox.AddComponent<RoleAnimation>();
			
			if(null == GoldBoxTween)
				GoldBoxTween = GoldBox.GetComponent<TweenPosition>();
			
				GoldBoxTween.enabled = false;
			
			PlayBoxAnim(MnyType.MT_GOLD,idleAnim);
		}
		else if(boxPrefab.name.Equals(diamandBoxName))
		{
			DiamandBox = (GameObject)GameObject.Instantiate(boxPrefab, DiamandBoxPos1, Quaternion.identity);
			
			if(null == DiamandBoxAnim)
				DiamandBoxAnim = DiamandBox.AddComponent<RoleAnimation>();
			
			if(null == DiamandBoxTween)
				DiamandBoxTween = DiamandBox.GetComponent<TweenPosition>();
			
				DiamandBoxTween.enabled = false;
			
			PlayBoxAnim(MnyType.MT_DIAMAND, idleAnim);
		}
		else if(boxPrefab.name.Equals(vipBoxName))
		{
			VIPBox = (GameObject)GameObject.Instantiate(boxPrefab, VIPBoxPos1, Quaternion.identity);
			
			if(null == VIPBoxAnim)
				VIPBoxAnim = VIPBox.AddComponent<RoleAnimation>();
			
			if(null == VIPBoxTween)
				VIPBoxTween = VIPBox.GetComponent<TweenPosition>();
			VIPBoxTween.enabled = false;
			PlayBoxAnim(MnyType.MT_VIP, idleAnim);
		}
		SetVIPBoxVisible();
	}
	
	/// <summary>
	/// The start animation plays the start sound, then "start" followed by "start_idle" together
	/// with the two start effects. Any other clip either crossfades once or loops.
	/// </summary>
	public void PlayBoxAnim(MnyType type, string anim = "", bool crossFade = false)
	{
		RoleAnimation ast = null;
		
		GameObject boxObj = GetCurBoxObj(type);
		
		if(boxObj != null)
		{
			ast = boxObj.GetComponent<RoleAnimation>();
			if(ast)
		    {
		        if (anim.Equals(startAnim)) 
				{
					if(!string.IsNullOrEmpty(startRadio))
					{
						MusicPlayer.StartPlayMusic(startRadio, false, 1.0f, true);
					}
					ast.PlayRoleAnimation(startAnim, startIdleAnim,startEffetObj,startIdleEffetObj);
		        }
		        else
		        {
		            if (crossFade) 
					{
		                ast.PlayCrossFadeOnceAnimation(anim);
		            }
		            else
					{
		                ast.PlayOnceAnimation(anim, WrapMode.Loop);
		            }
		        }
		    }
		}
	}
	/// <summary>
	/// Builds the scene view. It caches all mesh renderers for tinting, finds the camera and sets
	/// its target to z=12, resets the panels, splits the localized button texts at their
	/// placeholders, binds click handlers, and records button layout positions. It then reads box
	/// data from the Luckdraw config, finds scene anchors and effects by name, and loads the start
	/// effects.
	/// </summary>
	public void LuckDrawViewInfo()
	{
		meshRenderList = UnityEngine.Object.FindObjectsOfType<MeshRenderer>();
		if(cameraTrans == null) cameraTrans = GameObject.Find("Cj02_map_Camera");
		if(cameraTrans)
			cameraPos = cameraTrans.transform.position;
		cameraTargetPos = new Vector3(cameraPos.x, cameraPos.y, 12);
		SetAllViewVisible(false);
		
		m_goodsList.Clear();
		
		// The localized texts contain %d or %s placeholders. Splitting on them gives the text
		// before the number (txt[0]), the two halves of the simple tip, and the text after the
		// timer (txt[1]).
		string[] txt = GetAttributeNamext(timeFreeTxt).Split(new string[]{"%d"}, System.StringSplitOptions.None);
		buttonFreeCntLeftTxt = txt[0];
		simpleTipTxt = GetAttributeNamext(simpleTip).Split(new string[]{"%d"}, System.StringSplitOptions.None);
		txt = GetAttributeNamext(timeFreeLeft).Split(new string[]{"%s"}, System.StringSplitOptions.None);

		if(txt.Length>1)
		{
			buttonFreeTxt = txt[1];
		}

		UIEventListener.Get(heroLuckDraw.m_Close).onClick = ReturnMainCity;
		UIEventListener.Get(heroLuckDraw.m_Button_RewardShow).onClick = OnBtnRewardShow;
		UIEventListener.Get(heroLuckDraw.m_Button_goldBox.gameObject).onClick = ClickGoldBox;
		UIEventListener.Get(heroLuckDraw.m_Button_diamandBox.gameObject).onClick = ClickDiamandBox;
		UIEventListener.Get(heroLuckDraw.m_Button_left.gameObject).onClick = ClickLeftBox;
		UIEventListener.Get(heroLuckDraw.m_Button_right.gameObject).onClick = ClickRightBox;
		
		UIEventListener.Get(heroLuckDraw.m_Button_GoldBuy1Time).onClick = ClickGoldBuy1;
		UIEventListener.Get(heroLuckDraw.m_Button_GoldBuy10Time).onClick = ClickGoldBuy10;
		UIEventListener.Get(heroLuckDraw.m_Button_DiamondBuy1Time).onClick = ClickDiamandBuy1;
		UIEventListener.Get(heroLuckDraw.m_Button_DiamondBuy10Time).onClick = ClickDiamandBuy10;
		UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy1Time).onClick = ClickVIPBuy1;
		UIEventListener.Get(heroLuckDraw.m_Button_Confirm).onClick = OnSure;
		UIEventListener.Get(heroLuckDraw.m_Button_UltimateBack).onClick = ClickUltimateBack;
		UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy1Time).onClick = ClickUltimateBuy1;
		UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy10Time).onClick = ClickUltimateBuy10;
		heroLuckDraw.m_Label_UltimateBuy1TimeCost.text =UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum.ToString();
		heroLuckDraw.m_Label_UltimateBuy10TimeCost.text = UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum.ToString();
		
		// The pos0 variants keep y and z but set x=0. They are the centred spots used when only
		// one buy button is shown in the result layout.
		pos0Free = new Vector3(0f,heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition.y,heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition.z);
		pos1Free = heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition;
		pos0Time = new Vector3(0f,heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition.y,heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition.z);
		pos1Time = heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition;
		pos10Time = heroLuckDraw.m_Button_GoldBuy10Time.transform.localPosition;
		
		// Config data is taken only for boxes not yet spawned, and ContainsKey keeps the first
		// entry per box, so duplicate rows of a type do not throw.
		foreach(CData_Luckdraw_Element ele in CData_Luckdraw.GetInstance().GetAll().Values)
		{
			if(GoldBox == null && ele.m_LuckdrawType == (int)BarType.BT_MONEY)
			{
				goldBoxName = ele.m_LuckdrawProfeb;
				if(!m_HeadList.ContainsKey(MnyType.MT_GOLD)){
					m_HeadList.Add(MnyType.MT_GOLD, ele.m_HeroheadBG);
				}
				if (!m_MatericalColorList.ContainsKey(MnyType.MT_GOLD))
				{
					m_MatericalColorList.Add(MnyType.MT_GOLD, ele.m_MatColor);
				}
			}
			if(DiamandBox == null && ele.m_LuckdrawType == (int)BarType.BT_DIAMAND)
			{
				diamandBoxName = ele.m_LuckdrawProfeb;
				if(!m_HeadList.ContainsKey(MnyType.MT_DIAMAND)){
					m_HeadList.Add(MnyType.MT_DIAMAND, ele.m_HeroheadBG);
				}
				if (!m_MatericalColorList.ContainsKey(MnyType.MT_DIAMAND))
				{
					m_MatericalColorList.Add(MnyType.MT_DIAMAND, ele.m_MatColor);
				}
			}
			if(VIPBox == null && ele.m_LuckdrawType == (int)BarType.BT_VIP)
			{
				vipBoxName = ele.m_LuckdrawProfeb;
				if(!m_HeadList.ContainsKey(MnyType.MT_VIP)){
					m_HeadList.Add(MnyType.MT_VIP, ele.m_HeroheadBG);
				}
				if (!m_MatericalColorList.ContainsKey(MnyType.MT_VIP))
				{
					m_MatericalColorList.Add(MnyType.MT_VIP, ele.m_MatColor);
				}
			}
		}
		RefVipHeroheadBG();
		heroLuckDraw.m_Button_UltimateBack.SetActive(true);
		if(lPosObj == null) lPosObj = GameObject.Find("GoldWaitPos");
		if(rPosObj == null) rPosObj = GameObject.Find("DiamondWaitPos");
		// GameObject.Find returns null when a scene anchor is missing, and the .transform access
		// then throws, so these named objects must exist in the scene.
		GoldBoxPos1 = GameObject.Find("GoldOrigonPos").transform.position;
		DiamandBoxPos1 = GameObject.Find("DiamondOrigonPos").transform.position;
		VIPBoxPos1 = GameObject.Find("VIPOrigonPos").transform.position;
		ShowBoxPos2 = GameObject.Find("ActionMiddlePos").transform.position;
		if(showPosObj == null) showPosObj = GameObject.Find("HeroShowPos");
		if(itembg10 == null) itembg10 = heroLuckDraw.m_GetItem10;
		if(itembg1 == null) itembg1 = heroLuckDraw.m_GetItem1;
		itemPos1 = heroLuckDraw.m_ItemPos;
		itemPos10 = heroLuckDraw.m_10TimesItemPos;
		
		if(startEffetObj == null)
		{
			Game.ResourceManager.Instance.AddTaskLoad(startEffect, GetStartEffectCallBack);
		}
		
		if(startIdleEffetObj == null)
		{
			Game.ResourceManager.Instance.AddTaskLoad(startIdleEffect, GetStartIdleEffectCallBack);
		}
		
		if(NomalEff == null)
		{			
			NomalEff = GameObject.Find("NomalEff");	
		}
		
		if(GoldEff == null) 
		{
			GoldEff = GameObject.Find("GoldEff");
		}
		if(GoldEff)
			GoldEff.SetActive(false);
		
		if(DiamondEff == null) 
		{
			DiamondEff = GameObject.Find("DiamondEff");
		}
		if(DiamondEff)
			DiamondEff.SetActive(false);
		
		if(VIPEff == null) 
		{
			VIPEff = GameObject.Find("VIPEff");
		}
		if(VIPEff)
			VIPEff.SetActive(false);
		
		if(ActEff == null) 
		{
			ActEff = GameObject.Find("ACTEff");	
		}
		if(ActEff)
			ActEff.SetActive(false);
		
		// Runs EffUtil.FilterNode on each scene effect, including any that GameObject.Find did not
		// locate.
		EffUtil.FilterNode(NomalEff);
		EffUtil.FilterNode(GoldEff);
		EffUtil.FilterNode(DiamondEff);
		EffUtil.FilterNode(VIPEff);
		EffUtil.FilterNode(ActEff);
		
		// Box titles fade in 0.4 s after setup, through ShowBoxTitle.
		Mgr.Instance.StartCoroutine(ShowBoxTitle());
	}
	
	/// <summary>
	/// The VIP head list is rebuilt from the hot-draw souls, subtracting 100 from each ID; a soul
	/// ID of 150 gives 50.
	/// </summary>
	private void RefVipHeroheadBG()
	{
		if(m_HeadList.ContainsKey(MnyType.MT_VIP))
		{
			int len = UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls.Count;
			int[] heroIconIDs = new int[len];
			for(int i=0; i<len; i++)
			{
				heroIconIDs[i]= (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls[i] - 100;
			}
			m_HeadList[MnyType.MT_VIP] = heroIconIDs;
		}
	}

	IEnumerator ShowBoxTitle()
	{
		yield return new WaitForSeconds(0.4f);
		SetBoxNameVisible(true);
	}

	/// <summary>
	/// Both start effects are spawned hidden and are later parented to the selected box by
	/// SetStartEffectParent.
	/// </summary>
	void GetStartEffectCallBack (UnityEngine.Object effectPrefab)
	{
		if(effectPrefab == null)
		{
			return;
		}
		
		startEffetObj = GameObject.Instantiate(effectPrefab) as GameObject;
		
		startEffetObj.SetActive(false);
	}
	
	void GetStartIdleEffectCallBack(UnityEngine.Object effectPrefab)
	{
		if(effectPrefab == null)
		{
			return;
		}

		startIdleEffetObj = GameObject.Instantiate(effectPrefab) as GameObject;

		startIdleEffetObj.SetActive(false);
	}
	
	/// <summary>
	/// Drops the load if the panel closed while it was loading. Otherwise it builds one head and
	/// one change effect per child of HeroHeadPos under a new "Head" object.
	/// </summary>
	void  GetHeroChangeEffCallBack(UnityEngine.Object effectPrefab)
	{
		if(effectPrefab == null)
		{
			return;
		}
		if(actived == false)
			return;
		GameObject parentObj = null;
		parentObj = GameObject.Find("HeroHeadPos");
		
		if(parentObj == null)
			return;
		GameObject tempObj = new GameObject("Head");
		for (int i = 0; i < parentObj.transform.childCount; i++)
		{
			 Transform tran = parentObj.transform.GetChild(i);
			
			if (tran != null)
			{
				CreatePrefab(1,tempObj, tran, effectPrefab);
				
			}
		}
	}
	
	/// <summary>
	/// The effects are reparented to the chosen box and set to local zero, so they play at the
	/// box's origin.
	/// </summary>
	public void SetStartEffectParent(MnyType type)
	{
		//设置可点击的box特效
		GameObject boxObj = GetCurBoxObj(type);
		if(boxObj)
		{
			if(startEffetObj)
			{
				startEffetObj.transform.parent = boxObj.transform;
				startEffetObj.transform.localPosition = Vector3.zero;
			}
			if(startIdleEffetObj)
			{
				startIdleEffetObj.transform.parent = boxObj.transform;
				startIdleEffetObj.transform.localPosition = Vector3.zero;
			}
		}
	}
	
	/// <summary>
	/// Tints every cached material named mtName with the chosen box's color. Any exception, such as
	/// a box type missing from the color table, is logged as a warning instead of being thrown. For
	/// example, {255,128,0,0} gives full alpha and about 0.5 red.
	/// </summary>
	public void SetMaterialColor(MnyType type)
	{
		try
		{
			Color renderColor;
			if (null == meshRenderList)
			{
				return;
			}
			for(int i = 0; i < meshRenderList.Length; i++)
			{
				if (null != meshRenderList[i])
				{
					Material[] materials = meshRenderList[i].materials;
					for (int j = 0; j < materials.Length; ++j)
					{
						if(materials[j].name.Equals(mtName))
						{
							int[] color = m_MatericalColorList[type];
							renderColor = new Color(color[1]/255.0f, color[2]/255.0f, color[3]/255.0f, color[0]/255.0f);
							materials[j].SetColor("_TintColor", renderColor);
						}
					}
				}
			}
		}
		catch(Exception e)
		{
			ILog.Warn(e.Message);
		}
	}
	/// <summary>
	/// Below nVipLimit, the limit label shows instead of the hot-hero buy buttons. The VIP box's
	/// active state follows IsOpenFunction(4), and its click collider follows the box.
	/// </summary>
	private void SetVIPBoxVisible()
	{
		heroLuckDraw.m_Label_VIPlimit.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipLv < nVipLimit);
		heroLuckDraw.m_Button_UltimateBuy1Time.SetActive(UnitySystemConf.SystemData.m_ucVipLv >= nVipLimit);
		heroLuckDraw.m_Button_UltimateBuy10Time.SetActive(UnitySystemConf.SystemData.m_ucVipLv >= nVipLimit);
		
		if(GetData(BarType.BT_VIP)!=null)
		{
			if (null == VIPBox)
				return;
			
			bool bOpen = CTools.Instance().IsOpenFunction(4);
						VIPBox.SetActive(bOpen);
			
			if(VIPBox.activeSelf == true)
				heroLuckDraw.m_Button_vipBox.collider.enabled = true;
			else
				heroLuckDraw.m_Button_vipBox.collider.enabled = false;
		}
	}
	
	/// <summary>
	/// Parks all buy panels at y=-300, stops their tweens, and shows or hides the tips, result
	/// background and box names together. The back button is always the inverse of the result
	/// background.
	/// </summary>
	private void SetAllViewVisible(bool isvisible)
	{
		heroLuckDraw.m_GoldBuy.transform.localPosition = heroLuckDraw.m_DiamondBuy.transform.localPosition = heroLuckDraw.m_UltimateBuy.transform.localPosition = new Vector3(0f,-300f,0f);
		heroLuckDraw.m_BigTip.SetActive(isvisible);
		bool bSimple = isvisible && (!StaticMethod.IsHasTicket() || mType == MnyType.MT_GOLD);
		heroLuckDraw.m_Label_SimpleTip.gameObject.SetActive(bSimple);
		heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(bSimple);
		heroLuckDraw.m_Button_Confirm.SetActive(isvisible);
		heroLuckDraw.m_GetItemBG.SetActive(isvisible);
		heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
		heroLuckDraw.m_Sprite_goldname.gameObject.SetActive(isvisible);
		heroLuckDraw.m_Sprite_diamandname.gameObject.SetActive(isvisible);
		heroLuckDraw.m_Sprite_vipname.gameObject.SetActive(isvisible);

		TweenPosition[] tweens = heroLuckDraw.m_GoldBuy.GetComponents<TweenPosition>();
		foreach(TweenPosition tween in tweens)
			tween.enabled = false;
		tweens = heroLuckDraw.m_DiamondBuy.GetComponents<TweenPosition>();
		foreach(TweenPosition tween in tweens)
			tween.enabled = false;
		tweens = heroLuckDraw.m_UltimateBuy.GetComponents<TweenPosition>();
		foreach(TweenPosition tween in tweens)
			tween.enabled = false;
	}
	
	/// <summary>
	/// Refreshes a buy panel in this order: free or cost display, cooldown label, then cost colors.
	/// </summary>
	private void ButtonCondition(BarType type)
	{
		SetFreeView(type);
		SetTimeVisible(type);
		CheckMnyColor();
	}
	
	public void SetTimeVisible(BarType type)
	{
		if(type == BarType.BT_MONEY)
		{
			if(gameTimeList.ContainsKey(1))
			{
				heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(true);
			}
			else
			{
				heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(false);
			}
		}
		else if(type == BarType.BT_DIAMAND)
		{
			if(gameTimeList.ContainsKey(11))
			{
				heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(true);
			}
			else
			{
				heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Free is shown only when no cooldown is running for the type, and either the open box is gold
	/// with free uses left or the open box is diamond. It checks mType rather than the type
	/// argument. For diamond, a ticket replaces the diamond cost when the draw is not free.
	/// </summary>
	public void SetFreeView(BarType type)
	{
		bool isShow = false;
		if(gameTimeList.ContainsKey((int)type))
		{
			isShow = false;
		}
		else if((mType == MnyType.MT_GOLD  && NormalFreeCount>0) || mType == MnyType.MT_DIAMAND)
		{
			isShow = true;
		}
		else
		{
			isShow = false;
		}
		if(type == BarType.BT_MONEY)
		{
			heroLuckDraw.m_GoldBuy1TimeCost.SetActive(!isShow);
			heroLuckDraw.m_Label_GoldBuy1TimeFree.gameObject.SetActive(isShow);
			if(isShow){
				heroLuckDraw.m_Label_GoldBuy1TimeFree.text = buttonFreeCntLeftTxt+NormalFreeCount.ToString()+"/"+GetData(type).m_Freetime.ToString();
			}
		}
		else if(type == BarType.BT_DIAMAND)
		{
			bool IsHave = StaticMethod.IsHasTicket();
			heroLuckDraw.m_DiamondBuy1TimeCost.SetActive(!isShow && !IsHave);
			heroLuckDraw.m_GameObject_TicketsBuy.SetActive(isShow ? false : IsHave);
			heroLuckDraw.m_Label_TicketsCostNmber.text = StaticMethod.GetTicketNum().ToString();
			UIEventListener.Get(heroLuckDraw.m_Sprite_Tickets.gameObject).onPress = IconPressEx;
			heroLuckDraw.m_Label_DiamondBuy1TimeFree.gameObject.SetActive(isShow);
			if(isShow)
			{
				heroLuckDraw.m_Label_DiamondBuy1TimeFree.text = buttonFreeCntLeftTxt + GetData(type).m_Freetime.ToString() + "/" + GetData(type).m_Freetime.ToString();
			}
		}
		else if(type == BarType.BT_VIP)
		{
			heroLuckDraw.m_UltimateBuy1TimeCost.SetActive(!isShow);
		}
	}
	
	/// <summary>
	/// selectBox is the box that BoxMoving placed on that side; SetUIPanel then derives the real
	/// type from its name.
	/// </summary>
	private void ClickLeftBox(GameObject go)
	{
		
		if(lObj)
		{
			selectBox = lObj;
			
		}
		
		mType = MnyType.MT_GOLD;
		SetBtnCollider(false);
		SetUIPanel();
	}
	
	private void ClickRightBox(GameObject go)
	{
		if(rObj)
		{
			selectBox = rObj;
			
		}
		
		mType = MnyType.MT_DIAMAND;
		SetBtnCollider(false);
		SetUIPanel();
	}
	
	/// <summary>
	/// Needs middleObj, which BoxMoving sets on the first box selection. Unity names spawned copies
	/// "&lt;prefab&gt;(Clone)", so comparing against the config name plus that suffix tells which
	/// box each object is. The new box opens and the old middle box's view closes.
	/// </summary>
	private void SetUIPanel()
	{
		MnyType t1 = MnyType.MY_NULL;
		
		if(selectBox.name.Equals(goldBoxName + "(Clone)"))
		{
			mType = MnyType.MT_GOLD;
		}
		else if(selectBox.name.Equals(diamandBoxName + "(Clone)"))
		{
			mType = MnyType.MT_DIAMAND;	
		}
		else if(selectBox.name.Equals(vipBoxName + "(Clone)"))
		{
			mType = MnyType.MT_VIP;
		}
		
		if(middleObj.name.Equals(goldBoxName + "(Clone)"))
		{
			t1 = MnyType.MT_GOLD;
		}
		else if(middleObj.name.Equals(diamandBoxName + "(Clone)"))
		{
			t1 = MnyType.MT_DIAMAND;
		}
		else if(middleObj.name.Equals(vipBoxName + "(Clone)"))
		{
			t1 = MnyType.MT_VIP;
		}
		OpenOrCloseView(mType, t1);
	}
	
	public void SetGoldView(bool visible)
	{
		SetTweenValue(visible, heroLuckDraw.m_GoldBuy);
		SetBigTipVisible(visible);
		SetSimpleTipVisble(visible);
	}
	
	/// <summary>
	/// Stops any running tweens. Tweens in group 1 play forward after a 0.5 s delay when showing,
	/// and group 0 tweens play when hiding, so one component set drives both the slide-in and the
	/// slide-out.
	/// </summary>
	private void SetTweenValue(bool visible, GameObject go)
	{
		TweenPosition[] tweens = go.GetComponents<TweenPosition>();
		for(int i = 0; i < tweens.Length; i++)
		{
			if(tweens[i].isActiveAndEnabled)
			{
				tweens[i].enabled = false;
			}
			
			if(tweens[i].tweenGroup == 1)
			{
				if(visible)
				{
					tweens[i].ResetToBeginning();
					tweens[i].delay = 0.5f;
					tweens[i].enabled = true;
					tweens[i].PlayForward();
				}
			}
			if(tweens[i].tweenGroup == 0)
			{
				if(!visible)
				{
					tweens[i].ResetToBeginning();
					tweens[i].enabled = true;
					tweens[i].PlayForward();
				}
			}
		}
	}
	
	public void SetDiamandView(bool visible)
	{
		SetTweenValue(visible, heroLuckDraw.m_DiamondBuy);
		SetBigTipVisible(visible);
		SetSimpleTipVisble(visible);
	}
	
	public void SetVIPView(bool visible)
	{
		SetTweenValue(visible, heroLuckDraw.m_UltimateBuy);
		SetBigTipVisible(visible);
	}
	
	/// <summary>
	/// The VIP box shows the hot-hero tip and model anchors instead of the big tip.
	/// </summary>
	private void SetBigTipVisible(bool visible)
	{
		heroLuckDraw.m_HotHeroTip.SetActive(false);
		heroLuckDraw.m_HotHeropos1.SetActive(false);
		heroLuckDraw.m_HotHeropos2.SetActive(false);
		if(mType == MnyType.MT_GOLD)
		{
			
			heroLuckDraw.m_BigTip.SetActive(visible);
			heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(goldBigTip);
				
		}
		else if(mType == MnyType.MT_VIP)
		{
			heroLuckDraw.m_HotHeroTip.SetActive(true);
			heroLuckDraw.m_HotHeropos1.SetActive(true);
			heroLuckDraw.m_HotHeropos2.SetActive(true);
			heroLuckDraw.m_BigTip.SetActive(false);
			heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(vipBigTip);
		}
		else if(mType == MnyType.MT_DIAMAND)
		{
				heroLuckDraw.m_Label_BigTip.text =  GetAttributeNamext(diamandBigTip);
 			heroLuckDraw.m_BigTip.SetActive(visible);
		}
	
	}
	
	/// <summary>
	/// The simple tip shows only when no ticket is held or the box is gold. For diamond with no
	/// cooldown, a next-lucky count of 0 is stored as 10 before display. The tip is the two halves
	/// of the localized text around the count, so count 3 reads parts[0] + "3" + parts[1].
	/// </summary>
	private void SetSimpleTipVisble(bool visible)
	{
		bool bSimple = visible && (!StaticMethod.IsHasTicket() || mType == MnyType.MT_GOLD);
		heroLuckDraw.m_Label_SimpleTip.gameObject.SetActive(bSimple);
		int nValue = 1;
		if(mType == MnyType.MT_DIAMAND)
		{
			if(GoldFreeLastTIme == 0)
			{
				string tip = string.Empty;
				if(GoldNextLuckyCnt == 0)
					GoldNextLuckyCnt = 10;
				if(GoldNextLuckyCnt > 0){
					nValue = GoldNextLuckyCnt;
					tip =simpleTipTxt[0] + nValue.ToString() + simpleTipTxt[1];
				}
				heroLuckDraw.m_Label_SimpleTip.text = tip;
				heroLuckDraw.m_Label_SimpleTip.gameObject.SetActive(visible);
			}
			else
			{
				heroLuckDraw.m_Label_SimpleTip.text = simpleTipTxt[0] + GoldNextLuckyCnt + simpleTipTxt[1];
				heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(bSimple);
				heroLuckDraw.m_Label_GetItemSimpleTip.text = simpleTipTxt[0] + GoldNextLuckyCnt + simpleTipTxt[1];
			}
			
			bool IsHave = StaticMethod.IsHasTicket();
			heroLuckDraw.m_DiamondBuy1TimeCost.SetActive(!IsHave);
			heroLuckDraw.m_GameObject_TicketsBuy.SetActive(IsHave);
			heroLuckDraw.m_Label_TicketsCostNmber.text = StaticMethod.GetTicketNum().ToString();
			
		}
		else if(mType == MnyType.MT_GOLD)
		{
			heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
			heroLuckDraw.m_Label_SimpleTip.text = GetAttributeNamext(goldSimpletip);
		}
		else if(mType == MnyType.MT_VIP)
		{
			heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
			
		}
	}
	
	public void OnBtnRewardShow(GameObject go)
	{
		Mgr.UI.Active(FrameID.CLuckyDrawIns, 11, true, eUIPrioType.Prio_Default);
	}

	/// <summary>
	/// OnSure(null) takes the destroy path for the start effects before the panel returns to the
	/// last linked scene.
	/// </summary>
	public void ReturnMainCity (GameObject go)
	{	OnSure(null);
		Mgr.UI.ShowLastLinkAndClosePanel(frameID, UISceneLoading.Instance.MainCitySceneName);
		ClearModel();
	}
	
	/// <summary>
	/// Fades the gold and diamond titles in again from the start. The VIP title follows only when
	/// the VIP box is active.
	/// </summary>
	public void SetBoxNameVisible(bool isVisble)
	{
		heroLuckDraw.m_Sprite_goldname.gameObject.SetActive(isVisble);
		heroLuckDraw.m_Sprite_diamandname.gameObject.SetActive(isVisble);
		if(isVisble)
		{
			TweenAlpha tweenAlpha = heroLuckDraw.m_Sprite_goldname.GetComponent<TweenAlpha>();
			TweenAlpha tweenAlpha1 = heroLuckDraw.m_Sprite_diamandname.GetComponent<TweenAlpha>();
			if(tweenAlpha)
			{
				tweenAlpha.ResetToBeginning();
				tweenAlpha.PlayForward();
			}
			if(tweenAlpha1)
			{
				tweenAlpha1.ResetToBeginning();
				tweenAlpha1.PlayForward();
			}
		}
		
		if(VIPBox != null && VIPBox.activeSelf)
		{
			heroLuckDraw.m_Sprite_vipname.gameObject.SetActive(isVisble);
			
			if(isVisble)
			{
				TweenAlpha tweenAlpha2 = heroLuckDraw.m_Sprite_vipname.GetComponent<TweenAlpha>();
				if(tweenAlpha2)
				{
					tweenAlpha2.ResetToBeginning();
					tweenAlpha2.PlayForward();
				}
			}
		}
	}
	
	/// <summary>
	/// Box clicks also start the camera move toward cameraTargetPos in Update, and they pass
	/// MY_NULL as the old box because no view is open yet.
	/// </summary>
	void ClickGoldBox(GameObject go)
	{
		SetBoxNameVisible(false);
		mType = MnyType.MT_GOLD;
		selectBox = GoldBox;
		isMoveCamera = true;
		SetBtnCollider(false);
		OpenOrCloseView(mType, MnyType.MY_NULL);
	}
	
	void ClickDiamandBox(GameObject go)
	{
		SetBoxNameVisible(false);
		mType = MnyType.MT_DIAMAND;
		selectBox = DiamandBox;
		isMoveCamera = true;
		SetBtnCollider(false);
		OpenOrCloseView(mType, MnyType.MY_NULL);
	}

	void ClickVIPBox(GameObject go)
	{
		SetBoxNameVisible(false);
		mType = MnyType.MT_VIP;
		selectBox = VIPBox;
		isMoveCamera = true;
		SetBtnCollider(false);
		OpenOrCloseView(mType, MnyType.MY_NULL);
	}
	
	/// <summary>
	/// Tweens the chosen box to ShowBoxPos2 and sends the other two to the left and right wait
	/// points. It records them in lObj and rObj so that the arrow buttons can pick them next. It
	/// returns early if the chosen box's tween was never found.
	/// </summary>
	public void BoxMoving(MnyType type)
	{	
		if(type == MnyType.MT_VIP)
		{
			if(null == VIPBoxTween)
				return;
			
			if(VIPBoxTween)
			{
				VIPBoxTween.enabled = true;
				VIPBoxTween.from = VIPBox.transform.position;
				VIPBoxTween.to = ShowBoxPos2;
				VIPBoxTween.ResetToBeginning();
			}
			
			middleObj = selectBox = VIPBox;
			
			GoldBoxTween.enabled = true;
			GoldBoxTween.from = GoldBox.transform.position;
			GoldBoxTween.to = lPosObj.transform.position;
			GoldBoxTween.ResetToBeginning();
			
			DiamandBoxTween.enabled = true;
			DiamandBoxTween.from = DiamandBox.transform.position;
			DiamandBoxTween.to = rPosObj.transform.position;
			DiamandBoxTween.ResetToBeginning();
			lObj = GoldBox;
			rObj = DiamandBox;
		}
		else if(type == MnyType.MT_GOLD)
		{
			if(null == GoldBoxTween)
				return;

			GoldBoxTween.enabled = true;
			GoldBoxTween.from = GoldBox.transform.position;
			GoldBoxTween.to = ShowBoxPos2;
			GoldBoxTween.ResetToBeginning();
			
			middleObj = selectBox = GoldBox;
			if(VIPBoxTween)
			{
				VIPBoxTween.enabled = true;
				VIPBoxTween.from = VIPBox.transform.position;
				VIPBoxTween.to = lPosObj.transform.position;
				VIPBoxTween.ResetToBeginning();
			}
			DiamandBoxTween.enabled = true;
			DiamandBoxTween.from = DiamandBox.transform.position;
			DiamandBoxTween.to = rPosObj.transform.position;
			DiamandBoxTween.ResetToBeginning();
			lObj = VIPBox;
			rObj = DiamandBox;
		}
		else if(type == MnyType.MT_DIAMAND)
		{
			if(null == DiamandBoxTween)
				return;
			
			DiamandBoxTween.enabled = true;
			DiamandBoxTween.from = DiamandBox.transform.position;
			DiamandBoxTween.to = ShowBoxPos2;
			DiamandBoxTween.ResetToBeginning();
			middleObj = selectBox = DiamandBox;
			
			GoldBoxTween.enabled = true;
			GoldBoxTween.from = GoldBox.transform.position;
			GoldBoxTween.to = lPosObj.transform.position;
			GoldBoxTween.ResetToBeginning();
			
			if(VIPBoxTween)
			{
				VIPBoxTween.enabled = true;
				VIPBoxTween.from = VIPBox.transform.position;
				VIPBoxTween.to = rPosObj.transform.position;
				VIPBoxTween.ResetToBeginning();
			}
			lObj = GoldBox;
			rObj = VIPBox;
		}
	}
	
	/// <summary>
	/// The arrow buttons are re-enabled only when the VIP box is active.
	/// </summary>
	void OnMoveDesitination()
	{
		if(VIPBox != null && VIPBox.activeSelf)
		{
			heroLuckDraw.m_Button_left.collider.enabled = true;
			heroLuckDraw.m_Button_right.collider.enabled = true;
		}
	}
	
	/// <summary>
	/// Opening a box runs these steps in order: move the boxes, attach the start effects, light the
	/// scene effect, tint the platform, update the hero heads, close type2's panel, open type1's
	/// panel and refresh its buttons. For VIP, ShowBox hides the boxes and shows the hot-hero
	/// models.
	/// </summary>
	public void OpenOrCloseView(MnyType type1, MnyType type2)
	{
		BoxMoving(type1);
		SetStartEffectParent(type1);
		SetSceneEffect(true,(int)type1);
		
		SetMaterialColor(type1);
		SetHeroCardInfo();
		BarType type = BarType.BT_MONEY;
		if(type1 == MnyType.MT_GOLD)
		{
			type = BarType.BT_MONEY;
		}
		else if(type1 == MnyType.MT_DIAMAND)
		{
			type = BarType.BT_DIAMAND;
		}
		else if(type1 == MnyType.MT_VIP)
		{
			type = BarType.BT_VIP;
		}
		heroLuckDraw.m_Button_RewardShow.gameObject.SetActive(type==BarType.BT_DIAMAND||type==BarType.BT_DIAMAND2);
		SetBoxViewVisble(type2, false);
		SetBoxViewVisble(type1, true);
		ButtonCondition(type);
		
		ShowBox((type!=BarType.BT_VIP),true);
	}
	
	public void SetBoxViewVisble(MnyType type, bool isShow)
	{
		if(type == MnyType.MT_GOLD)
		{
			SetGoldView(isShow);
		}
		else if(type == MnyType.MT_DIAMAND)
		{
			SetDiamandView(isShow);
		}
		else if(type == MnyType.MT_VIP)
		{
			SetVIPView(isShow);
		}
	}
	
	/// <summary>
	/// While box buttons are enabled (browsing), the arrows are disabled, and the reverse holds
	/// once a box is chosen. Without an active VIP box, one arrow stays opposite to the other
	/// depending on the open box.
	/// </summary>
	private void SetBtnCollider(bool en)
	{
		heroLuckDraw.m_Button_goldBox.collider.enabled = en;
		heroLuckDraw.m_Button_diamandBox.collider.enabled = en;
		if(VIPBox != null && VIPBox.activeSelf)
		{
			heroLuckDraw.m_Button_vipBox.collider.enabled = en;
			heroLuckDraw.m_Button_left.collider.enabled = !en;
			heroLuckDraw.m_Button_right.collider.enabled = !en;
		}
		else
		{
			if(mType == MnyType.MY_NULL)
			{
				heroLuckDraw.m_Button_left.collider.enabled = !en;
				heroLuckDraw.m_Button_right.collider.enabled = !en;
			}
			else if(mType == MnyType.MT_GOLD)
			{
				heroLuckDraw.m_Button_left.collider.enabled = en;
				heroLuckDraw.m_Button_right.collider.enabled = !en;
			}
			else if(mType == MnyType.MT_DIAMAND)
			{
				heroLuckDraw.m_Button_left.collider.enabled = !en;
				heroLuckDraw.m_Button_right.collider.enabled = en;
			}
		}
	}

	public void SetUnActive ()
	{
		heroLuckDraw.m_Button_goldBox.collider.enabled = false;
		heroLuckDraw.m_Button_diamandBox.collider.enabled = false;
		if(VIPBox != null && VIPBox.activeSelf)
		{		
			heroLuckDraw.m_Button_vipBox.collider.enabled = false;
		}

		heroLuckDraw.m_Button_left.collider.enabled = false;
		heroLuckDraw.m_Button_right.collider.enabled = false;
	}

	//函数返回false，金钱不够
	private bool GameMnyTip(BarType bType, bool isShowTip = false, bool isFree=false)
	{
		bool GameMnyTip = true;
		if(isFree)
		{
			return GameMnyTip;
		}
		if(bType == BarType.BT_MONEY || bType == BarType.BT_MONEY2)
		{
			if(UnitySystemConf.SystemData.m_uiGold < GetData(bType).m_NeedMoney)
			{
				if(isShowTip)
				{
					Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default); 
				}
				GameMnyTip = false;
			}
		}
		else if(bType == BarType.BT_DIAMAND || bType == BarType.BT_DIAMAND2 || bType == BarType.BT_VIP)
		{
			if(UnitySystemConf.SystemData.m_uiDamond < GetData(bType).m_NeedMoney)
			{
				if(isShowTip)
				{
					Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default); 
				}
				GameMnyTip = false;
			}
		}
		
		return GameMnyTip;
	}

	void ClickGoldBuy1(GameObject go)
	{ 		
 		SendClickMsg(BarType.BT_MONEY);
	}
	
	void ClickGoldBuy10(GameObject go)
	{
		SendClickMsg(BarType.BT_MONEY2);
	}
	
	/// <summary>
	/// bShow true shows the boxes and arrows (the VIP box only when function 4 is open) and hides
	/// the soul anchors. False hides them and, if bShowHeroModel is set, loads the hot-hero models
	/// and shows the anchors. Existing models are always destroyed first.
	/// </summary>
	private void ShowBox(bool bShow, bool bShowHeroModel = true)
	{
		if(null != GoldBox)
		{
			GoldBox.SetActive(bShow);
		}
		if(null != DiamandBox)
		{
			DiamandBox.SetActive(bShow);
		}
		
		if(null != VIPBox)
		{
			VIPBox.SetActive(!bShow?false:CTools.Instance().IsOpenFunction(4));
		}
		heroLuckDraw.m_Button_left.gameObject.SetActive(bShow);
		heroLuckDraw.m_Button_right.gameObject.SetActive(bShow);
		
		
		ClearModel();
		if(!bShow){
			if(bShowHeroModel){
				ShowModel();
			}
		}
		for(int i=0; i<usPos.Length; ++i)
		{
			usPos[i].SetActive(bShow?false:bShowHeroModel);
		}
	}
	
	public void ChangeModelShow(bool bShow)
	{
		for(int i=0; i<usPos.Length; ++i)
		{
			usPos[i].SetActive(bShow);
		}
		heroLuckDraw.m_HotHeropos1.SetActive(false);
		heroLuckDraw.m_HotHeropos2.SetActive(false);
		ClearModel();
		if(bShow)
		{
			heroLuckDraw.m_HotHeropos1.SetActive(true);
			heroLuckDraw.m_HotHeropos2.SetActive(true);
			ShowModel();
		}else{
			buyAgain=true;
		}
	}
	
	private void ClearModel()
	{
		if(m_model1 != null)
		{
			GameObject.Destroy(m_model1);
			m_model1 = null;
		}
		if(m_model2 != null)
		{
			GameObject.Destroy(m_model2);
			m_model2 = null;
		}
	}
	
	void ClickUltimateBack(GameObject go)
	{
		ReturnMainCity(null);
		UI_CityMainLogic.Instance().ShowBar();
	}
	
	/// <summary>
	/// The hot-hero draws check diamonds against the hot-draw prices rather than the Luckdraw
	/// config, and they send a separate message.
	/// </summary>
	void ClickUltimateBuy1(GameObject go)
	{
		if(UnitySystemConf.SystemData.m_uiDamond < UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum){
			Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
			return ;
		}
		CSMsgReqLuckDrawHot    _msg = new CSMsgReqLuckDrawHot();
		_msg.m_ucDrawType = (byte)BarType.BT_VIP;

		object[] arg = {_msg};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, arg);
	}

	void ClickUltimateBuy10(GameObject go)
	{
		if(UnitySystemConf.SystemData.m_uiDamond < UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum){
			Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
			
			return ;
		}
		CSMsgReqLuckDrawHot    _msg = new CSMsgReqLuckDrawHot();
		_msg.m_ucDrawType = 22;
		object[] arg = {_msg};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, arg);
	}
	
	void ClickDiamandBuy1(GameObject go)
	{
		SendClickMsg(BarType.BT_DIAMAND);
			
	}
	
	void ClickDiamandBuy10(GameObject go)
	{
		SendClickMsg(BarType.BT_DIAMAND2);
	}
	
	/// <summary>
	/// Requires the config's m_UseNeedVIP level while the VIP box is shown; below it, a message tip
	/// is created instead of a request.
	/// </summary>
	void ClickVIPBuy1(GameObject go)
	{
		if(VIPBox.activeSelf && UnitySystemConf.SystemData.m_ucVipLv < GetData(BarType.BT_VIP).m_UseNeedVIP)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,64);
			return;
		}
		SendClickMsg(BarType.BT_VIP);
	}
	
	/// <summary>
	/// Closes the result view. With a button object it hides the start effects and reopens the box
	/// panel. With null (leaving the scene) it destroys the effects. Both paths clear the rewards
	/// and restore the boxes, and confirming on VIP brings the hero models back.
	/// </summary>
	void OnSure(GameObject go)
	{
		buyAgain=false;
		heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
		heroLuckDraw.m_Label_HotHeroSimpleTip.gameObject.SetActive(true);
		itembg10.SetActive(false);
		itembg1.SetActive(false);
		heroLuckDraw.m_GetItemBG.SetActive(false);
		heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
		heroLuckDraw.m_Button_Confirm.SetActive(false);
		m_goodsList.Clear();
		if(go != null)
		{
			SetBoxViewVisble(mType, true);
			if(startEffetObj && startEffetObj.activeSelf)
			{
				startEffetObj.SetActive(false);
			}
			
			if(startIdleEffetObj && startIdleEffetObj.activeSelf)
			{
				startIdleEffetObj.SetActive(false);
			}
		}
		else
		{
			if(startEffetObj)
			{
				GameObject.Destroy(startEffetObj);
			}
			if(startIdleEffetObj)
			{
				GameObject.Destroy(startIdleEffetObj);
			}
		}
		SetBoxVisible(true, true);
		BtnResultVisible(false);
		SetTimeVisible(bType);
		ClearItemData();
		SetBtnCollider(false);
		ShowBox((mType!=MnyType.MT_VIP), false);
		
		if(mType == MnyType.MT_VIP &&  go != null ){
			ChangeModelShow(true);
		}
	}

	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so childCount stays stable while the
	/// loop runs.
	/// </summary>
	private void ClearItemData()
	{
		if(itemPos1.transform.childCount > 0)
		{
			for(int i=0; i<itemPos1.transform.childCount; i++)
			{
				UnityEngine.Object.Destroy(itemPos1.transform.GetChild(i).gameObject);
			}
		}
		
		if(itemPos10.transform.childCount > 0)
		{
			for(int i=0; i<itemPos10.transform.childCount; i++)
			{
				UnityEngine.Object.Destroy(itemPos10.transform.GetChild(i).gameObject);
			}
		}
	}

	/// <summary>
	/// A draw is free if it is gold with uses left or diamond, and no cooldown is running for it. A
	/// paid diamond draw with a ticket sends the ticket's draw type and skips the money check.
	/// Within the throttle window the request is dropped. bType holds the sent type only during the
	/// send and is then restored.
	/// </summary>
	private void SendClickMsg(BarType type)
	{
		bool isShowFree=false;
		if((type == BarType.BT_MONEY  && NormalFreeCount>0) || type == BarType.BT_DIAMAND )
		{
			if(gameTimeList.ContainsKey((int)type))
			{
				isShowFree = false;
			}
			else
			{
				isShowFree = true;
			}
		}
		bool isHaveTicket=false;
		bool IsHaveTicket = StaticMethod.IsHasTicket();
		BarType tmpType = type;
		if(IsHaveTicket && type == BarType.BT_DIAMAND && !isShowFree)
		{
			type = (BarType)StaticMethod.GetSendTicketType();
			isHaveTicket=true;
		}

		if(GameMnyTip(type,true,isShowFree) || isHaveTicket )
		{
			bType = type;
			if(bMsgCD)
			{
				bType=tmpType;
				return;
			}
			bMsgCD=true;
			fTimeTemp=Time.time;
			CSMsgReqLuckDraw    _msg = new CSMsgReqLuckDraw();
			_msg.m_ucDrawID = (byte)bType;
			bRealType = bType;

			_msg.m_bFree = isShowFree;
			object[] arg = { _msg };
			AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCKDRAW, arg);	
			bType=tmpType;
		}
	}
	
	/// <summary>
	/// Shows each cost, wrapped in NGUI [ff0000]…[-] color markup (red) when the player cannot
	/// afford it.
	/// </summary>
	private void CheckMnyColor()
	{
		if(mType == MnyType.MT_GOLD)
		{
			if(GameMnyTip(BarType.BT_MONEY))
			{
				heroLuckDraw.m_Label_GoldBuy1TimeCost.text = GetData(BarType.BT_MONEY).m_NeedMoney.ToString();
			}
			else
			{
				heroLuckDraw.m_Label_GoldBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_MONEY).m_NeedMoney + "[-]";
			}
			
			if(GameMnyTip(BarType.BT_MONEY2))
			{
				heroLuckDraw.m_Label_GoldBuy10TimeCost.text = GetData(BarType.BT_MONEY2).m_NeedMoney.ToString();
			}
			else
			{
				heroLuckDraw.m_Label_GoldBuy10TimeCost.text = "[ff0000]" + GetData(BarType.BT_MONEY2).m_NeedMoney + "[-]";
			}
		}
		else if(mType == MnyType.MT_DIAMAND)
		{
			if(GameMnyTip(BarType.BT_DIAMAND))
			{
				heroLuckDraw.m_Label_DiamondBuy1TimeCost.text = GetData(BarType.BT_DIAMAND).m_NeedMoney.ToString();
			}
			else
			{
				heroLuckDraw.m_Label_DiamondBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_DIAMAND).m_NeedMoney + "[-]";
			}
			
			if(GameMnyTip(BarType.BT_DIAMAND2))
			{
				heroLuckDraw.m_Label_DiamondBuy10TimeCost.text = GetData(BarType.BT_DIAMAND2).m_NeedMoney.ToString();
			}
			else
			{
				heroLuckDraw.m_Label_DiamondBuy10TimeCost.text = "[ff0000]" + GetData(BarType.BT_DIAMAND2).m_NeedMoney + "[-]";
			}
		}
		else if(mType == MnyType.MT_VIP)
		{
			if(GameMnyTip(BarType.BT_VIP))
			{
				heroLuckDraw.m_Label_UltimateBuy1TimeCost.text = GetData(BarType.BT_VIP).m_NeedMoney.ToString();
			}
			else
			{
				heroLuckDraw.m_Label_UltimateBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_VIP).m_NeedMoney + "[-]";
			}
		}
	}
	
	/// <summary>
	/// Returns null when the config has no row for the type.
	/// </summary>
	public CData_Luckdraw_Element GetData(BarType type)
	{
		CData_Luckdraw_Element element = CData_Luckdraw.GetInstance().GetValue_ByLuckdrawType((int)type);
		if(element.GetError())
		{
			return null;
		}
		
		return element;
	}
	
	/// <summary>
	/// 获取属性值命名表中的文字
	/// </summary>
	/// <returns>The attributenamext.</returns>
	/// <param name="labelTxt">The text index(first colum).</param>
	/// <param name="replaceTag">Replace tag.</param>
	/// <param name="replaceTxt">Replace text.</param>
	private string GetAttributeNamext(string labelTxt, string replaceTag = "", string replaceTxt = "")
	{
		CData_AttributeName_Element element_attr = DataHelper.GetValue_ByIndex_AttributeName(labelTxt);
		if (element_attr.GetError())
		{
			return "";
		}
		
		if(string.IsNullOrEmpty(replaceTag))
		{
			return element_attr.m_Name;
		}
		else
		{
			return  element_attr.m_Name.Replace(replaceTag, replaceTxt);
		}
	}

	/// <summary>
	/// Ignored unless the panel is open. IDs above 1000 are heroes, and a hero is new when the
	/// player's hero table lacks ID−1000 (1023 checks 23).
	/// </summary>
	public void GetGoods(ChangeBagWrap goods)
	{
		if(openView == false)
		{
			return;
		}
		
		for (int i = 0; i < goods.m_bagMsgs.Length; i++)
		{
			GoodsInfo info = new GoodsInfo();
			info.proId = goods.m_bagMsgs[i].usItemID;
			info.propNum = goods.m_bagMsgs[i].iItemNum;
			
			if(info.proId > 1000)
			{
				info.isHero = true;
				
				if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(info.proId-1000))
				{	
					info.isNewHero = false;
				}
				else
				{
					info.isNewHero = true;	
				}
			}
			else 
			{
				info.isHero = false;
			}

			m_goodsList.Add(info);
		}

		if(buyAgain)
			ClearItemData();
	}

	/// <summary>
	/// Shows the reward background, locks all box input, restarts the background scale tween, and
	/// picks the ten-slot layout when more than one good arrived.
	/// </summary>
	private void PlayGoodsEffect()
	{
		heroLuckDraw.m_GetItemBG.SetActive(true);
		heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
		SetUnActive();
		TweenScale tweenScale = heroLuckDraw.m_GetItemBG.transform.FindChild("BGs").GetComponent<TweenScale>();
		if(tweenScale)
		{
			tweenScale.ResetToBeginning();
			tweenScale.enabled = true;
		}
		if(m_goodsList.Count > 1)
		{
			itembg10.SetActive(true);
			itembg1.SetActive(false);
		}
		else
		{
			itembg10.SetActive(false);
			itembg1.SetActive(true);
		}
		PlayItemEffect();
	}
	
	/// <summary>
	/// Reveal cursor into m_goodsList, shared by PlayItemEffect, WaitTime and SetItem.
	/// </summary>
	private int index=0;
	public GoodsInfo goodsInfo;
	public CData_Item_Element goodsItem;
	/// <summary>
	/// While true the reveal loop stops; WaitTime clears it before continuing.
	/// </summary>
	bool interputShow=false;
	/// <summary>
	/// Reveals the goods from index onward, one per step. Items of type 7 (hero) open or queue the
	/// get-hero panel. If the hero is already owned, the entry becomes the HeroAdd cost item and
	/// its m_Remedy count. Any other item starts WaitTime, which shows it and resumes the loop 0.2
	/// s later.
	/// </summary>
	public void PlayItemEffect()
	{
		for(int i=index;i<m_goodsList.Count;++i)
		{
			if(interputShow)
			{
				return;
			}
			index=i;
			goodsInfo = m_goodsList[i];
			goodsItem = GetItemInfo(goodsInfo.proId);
			if (!goodsItem.GetError())
			{
				if(goodsItem.m_Type == 7)
				{
					interputShow = true;
					// 拿英雄了需要播动画说话
					int heroId = goodsInfo.proId - 1000;
					CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
					if(!element.GetError())
					{
						UI_HeroLuckDraw.GetInstance().HidePanel(true,false);
						bool blSnew = goodsInfo.isNewHero;
						OnShowOver();
						if(!goodsInfo.isNewHero)
						{
							CData_HeroAdd_Element heroAddEle = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
							if(!heroAddEle.GetError())
							{
								goodsInfo.proId = heroAddEle.m_CostItemID1;
								goodsInfo.propNum = heroAddEle.m_Remedy;
							}
							blSnew = false;
						}
						HeroGetInfo hero_info = new HeroGetInfo();
						hero_info.m_nHeroID = heroId;
						hero_info.m_bIsNewHero = blSnew;
						if(!Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).actived)
						{
							Mgr.UI.Active(FrameID.FRAME_GETHERO, hero_info, true);
							Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
						}
						else
						{
							Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).m_HeroGetInfoList.Add(hero_info);
						}
						
						if(goodsInfo.isHero &&!heroList.Contains(goodsInfo.proId))
						{
							heroList.Add(goodsInfo.proId);
						}
					}
				}
				else
				{
					interputShow = true;
					Mgr.Instance.StartCoroutine(WaitTime());

				}
			}
		}
	}
	
	/// <summary>
	/// Shows the current item, waits 0.2 s, advances the cursor and continues the loop. When the
	/// cursor reaches the end it resets to 0 and switches the buttons to "again".
	/// </summary>
	IEnumerator WaitTime()
	{
		SetItem(goodsInfo);
		yield return new WaitForSeconds(.2f);
		index++;
		interputShow=false;
		PlayItemEffect();
		if(index==m_goodsList.Count)
		{
			index=0;
			GetInstance().SetBuyAgainButton();
		}
	}

	/// <summary>
	/// 设置道具信息
	/// </summary>
	public void SetItem(GoodsInfo info)
	{
		// Ten-draw icons sit in two rows of five spaced 143 apart: index 7 goes to (286, -146). A
		// single reward sits at the origin.
		GameObject parentObj = m_goodsList.Count > 1 ? itemPos10 : itemPos1;

		GameObject cloneIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
		cloneIcon.SetActive(true);
		cloneIcon.transform.parent = parentObj.transform;
		cloneIcon.transform.localScale = Vector3.one;
		UI_ItemIconUI UI_IconObj = cloneIcon.GetComponent<UI_ItemIconUI>();
		if(info.isHero)
		{
			// A hero entry is looked up again because PlayItemEffect may have replaced its ID;
			// other items reuse goodsItem set by the loop.
			goodsItem= GetItemInfo(info.proId);
		}
		UIEquipPro equipPro = cloneIcon.AddComponent<UIEquipPro>();
		equipPro.SetItemPro(goodsItem.m_ItemID);
		UI_IconObj.m_name.gameObject.SetActive(true);
		UI_IconObj.m_name.text = goodsItem.m_ItemName;
		// Only items with an ID below 1000 show a count.
		if(goodsItem.m_ItemID < 1000)//石头
		{
			UI_IconObj.m_num.gameObject.SetActive(true);
			UI_IconObj.m_num.text = info.propNum.ToString();
		}
		else
		{
			UI_IconObj.m_num.gameObject.SetActive(false);
		}
		
		UIEventListener.Get(cloneIcon).onPress = IconPress;
		if(m_goodsList.Count > 1)
		{
			if(index > 4)
			{
				cloneIcon.transform.localPosition = new Vector3(143f * (index - 5), -146f, 0f);
			}
			else
			{
				cloneIcon.transform.localPosition = new Vector3(143f * index, 0f, 0f);
			}
		}
		else
		{
			cloneIcon.transform.localPosition = Vector3.zero;
		}
		
		TweenScale tweenScale = cloneIcon.GetComponent<TweenScale>();
		tweenScale.enabled = true;
		
		if(!string.IsNullOrEmpty(itemRadio))
		{
			MusicPlayer.StartPlayMusic(itemRadio, false, 1.0f, true);
		}
	}
	
	/// <summary>
	/// The ticket icon always shows the tip for item 909.
	/// </summary>
	public void IconPressEx(GameObject go,bool bIsPress)
	{
		if(bIsPress)
		{
			ShowTip.Instance.Start(909, DescTipType.Item, go.transform, false);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
	public void IconPress(GameObject go,bool bIsPress)
	{
		if(bIsPress)
		{
			int index = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
			ShowTip.Instance.Start(index, DescTipType.Item, go.transform, false);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}
	
	/// <summary>
	/// Returns null when the item ID is missing from the item table.
	/// </summary>
	public CData_Item_Element GetItemInfo(int id)
	{
		CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(id);
		if (element.GetError())
		{
			return null;
		}
		return element;
	}
	
	/// <summary>
	/// Restores the panel and continues the reveal for the hero entry through WaitTime.
	/// </summary>
	void OnShowOver()
	{
		interputShow=true;
		GetInstance().HidePanel(false,false);
		Mgr.Instance.StartCoroutine(WaitTime());
		
		ShowBox((mType!=MnyType.MT_VIP), false);
	}
	
	public void LuckyHeadEffect ()
	{
		m_HeadObj = new List<GameObject>();
				Game.ResourceManager.Instance.AddTaskLoad(headChangeEff,GetHeroChangeEffCallBack);
	}
	
	/// <summary>
	/// Spawns a hidden head on the environment layer at the anchor's pose, plus a hidden change
	/// effect. SetHeroCardInfo pairs m_HeadObj and m_HeadChangeObj by index.
	/// </summary>
	void CreatePrefab(int type,GameObject objParent,Transform childTrans,UnityEngine.Object headEffObj)
	{
		if(objParent == null || childTrans == null)
		{
			return;
		}

		GameObject clone = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_LuckyHead,null);
		if(clone)
		{
		 	clone.transform.parent = objParent.transform;
			
			int layer = LayerMask.NameToLayer("environment");
			ComFunc.ChangeLayer(clone, false, layer);
			clone.transform.position = childTrans.transform.position;
			clone.transform.rotation = childTrans.transform.rotation;
			clone.AddComponent<LuckyHead>();
			clone.SetActive(false);
			m_HeadObj.Add(clone);
		}
		
		if(headEffObj != null)
		{
			GameObject cloneEff = null;
			cloneEff = GameObject.Instantiate(headEffObj) as GameObject;
			cloneEff.transform.parent = objParent.transform;
			cloneEff.transform.position = childTrans.transform.position;
			cloneEff.transform.rotation = childTrans.transform.rotation;
			cloneEff.SetActive(false);
			m_HeadChangeObj.Add(cloneEff);
		}
	}
	
	/// <summary>
	/// Passes the open box's head IDs and type to every head.
	/// </summary>
	public void SetHeroCardInfo()
	{
		for (int i = 0; i < m_HeadObj.Count; i++)
		{
			m_HeadObj[i].GetComponent<LuckyHead>().SetHeroIds(m_HeadList[mType],(int)mType,m_HeadChangeObj[i]);
		}
	}
	
	/// <summary>
	/// type uses the MnyType values: 1 gold, 2 diamond, 3 VIP, and anything else shows the normal
	/// effect. ActEff is switched off before on so it restarts when shown.
	/// </summary>
	public void SetSceneEffect(bool isShow, int type)
	{
		if(type == 1)
		{
			GoldEff.SetActive(isShow);
			NomalEff.SetActive(!isShow);
			
			DiamondEff.SetActive(!isShow);
			VIPEff.SetActive(!isShow);
		}
		else if(type == 2)
		{
			GoldEff.SetActive(!isShow);
			NomalEff.SetActive(!isShow);
			
			DiamondEff.SetActive(isShow);
			VIPEff.SetActive(!isShow);	
		}
		else if(type == 3)
		{
			GoldEff.SetActive(!isShow);
			NomalEff.SetActive(!isShow);
			
			DiamondEff.SetActive(!isShow);
			VIPEff.SetActive(isShow);
		}
		else
		{
			if(GoldEff)	GoldEff.SetActive(!isShow);
			if(NomalEff)	NomalEff.SetActive(isShow);
			
			if(DiamondEff)	DiamondEff.SetActive(!isShow);
			if(VIPEff)	VIPEff.SetActive(!isShow);
		}
		
		if(isShow)
		{
			if(ActEff.activeSelf)
			{
				ActEff.SetActive(!isShow);
			}

			ActEff.SetActive(isShow);
		}
		else
		{
			ActEff.SetActive(false);
		}
	}
	
	/// <summary>
	/// Rebuilds the soul icons. Each soul ID, truncated to ushort, maps to the shared m_usSoulNum.
	/// Dictionary.Add throws if the same ID appears twice. Zero IDs are skipped, at most
	/// usPos.Length icons are made, and all anchors end hidden until ShowBox shows them.
	/// </summary>
	public void ShowSouls()
	{
		foreach(GameObject o in m_HeroSouls)
		{
			GameObject.Destroy(o);
		}
		m_HeroSouls.Clear();
		
		Dictionary<int, int> mapData = new Dictionary<int, int>();
		foreach (uint hero_id in UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls)
		{
			ushort nID = (ushort)hero_id;
			mapData.Add(nID, (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_usSoulNum);
		}
			
		int nIndex = 0;
		foreach (var element in mapData)
		{
			if(element.Key == 0)
			{
				continue;
			}
			
			if(nIndex >= usPos.Length)
			{
				break;
			}
			
			
			GameObject nText = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
			nText.transform.parent = usPos[nIndex].transform;
			nText.transform.localScale = Vector3.one ;
			nText.transform.localPosition = Vector3.zero ;
			nText.SetActive(true);
			nText.AddComponent<UIEquipPro>().SetItemPro(element.Key);
			
			nText.GetComponent<UIEquipPro>().ShowNum(element.Value,element.Value>0?true:false);
			m_HeroSouls.Add(nText);
			UIEventListener.Get(nText).onPress = IconPress;
			++nIndex;
		}
		
		for(int i=0; i<usPos.Length; ++i)
		{
			 usPos[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Needs at least two hot heroes. It queues model loads for the first two, and a missing hero
	/// config stops the remaining loads.
	/// </summary>
	public void ShowModel()
	{
		if(UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros.Count >= 2)
		{
			int heroid=(int)	UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[0];
			
			CData_Hero_Element Tn_element = CData_Hero.GetInstance().GetValue_ByID(heroid);
        	if (Tn_element.GetError()) 
			{
				return;
			}
			
				Game.ResourceManager.Instance.AddTaskLoad(Tn_element.m_UnitName, CreatModel1);
			
			heroid=	(int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[1];
			
			Tn_element = CData_Hero.GetInstance().GetValue_ByID(heroid);
        	if (Tn_element.GetError()) 
			{
				return;
			}
			
				Game.ResourceManager.Instance.AddTaskLoad(Tn_element.m_UnitName, CreatModel2);
		}
	}
	
	/// <summary>
	/// Builds the first hot-hero model under its anchor, scaled by m_GetHeroModelcicun, and only if
	/// none exists. It plays "specialidle" once, then loops "city_idle", or "fight_idle" when the
	/// model lacks city_idle. Every child is moved to layer 11.
	/// </summary>
	void CreatModel1(UnityEngine.Object modelPrefab)
	{
		
		int heroid=	(int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[0];
			
		CData_Hero_Element Tn_element = CData_Hero.GetInstance().GetValue_ByID(heroid);
        if (Tn_element.GetError()) 
		{
			return;
		}
		
	
			if(m_model1 == null)
			{
				if(modelPrefab == null)
				{
					return;
				}
				float modelsize = Tn_element.m_GetHeroModelcicun;
					
				m_model1 = GameObject.Instantiate(modelPrefab) as GameObject;
				
				m_model1.transform.parent = heroLuckDraw.m_HotHeropos1.transform;
				m_model1.transform.localRotation = Quaternion.identity;
				m_model1.transform.localScale = Vector3.one * modelsize;
				m_model1.transform.localPosition = Vector3.zero;
				
				AnimationState specialIdleAnim = m_model1.animation["specialidle"];
				if (specialIdleAnim)
				{
					m_model1.animation.Stop();
					specialIdleAnim.wrapMode = WrapMode.Once;
					m_model1.animation.Play("specialidle");
					string next_ani_name = string.Empty;
					next_ani_name = "city_idle";
					
					bool isHas = false;
					foreach (AnimationState ani in m_model1.animation)
					{
						if (ani.name == next_ani_name)
						{
							isHas = true;
							break;
						}
					}
					if (!isHas)
					{
						next_ani_name = "fight_idle";
					}

					AnimationState loopAni = m_model1.animation[next_ani_name];
					if (loopAni)
					{
						loopAni.wrapMode = WrapMode.Loop;
						m_model1.animation.PlayQueued(next_ani_name);
					}
				}
				
				m_model1.name = Tn_element.m_Name + Tn_element.m_UnitName;
				
				Transform[] ts = m_model1.GetComponentsInChildren<Transform>();
				
				
				foreach(Transform t in ts)
				{
					t.gameObject.layer = 11;
				}
			}
	}
	
	/// <summary>
	/// Same as CreatModel1 for the second hot hero, under m_HotHeropos2.
	/// </summary>
	void CreatModel2 (UnityEngine.Object modelPrefab)
	{
		int heroid=	(int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[1];
			
		CData_Hero_Element Tn_element = CData_Hero.GetInstance().GetValue_ByID(heroid);
        if (Tn_element.GetError()) 
		{
			return;
		}
		
		
			if(m_model2 == null)
			{
				if(modelPrefab == null)
				{
					return;
				}
				
				float modelsize = Tn_element.m_GetHeroModelcicun;
					
				 m_model2 = GameObject.Instantiate(modelPrefab) as GameObject;
				m_model2.transform.parent = heroLuckDraw.m_HotHeropos2.transform;
				m_model2.transform.localRotation = Quaternion.identity;
				m_model2.transform.localScale = Vector3.one * modelsize;
				m_model2.transform.localPosition = Vector3.zero;
				
				AnimationState specialIdleAnim = m_model2.animation["specialidle"];
				if (specialIdleAnim)
				{
					m_model2.animation.Stop();
					specialIdleAnim.wrapMode = WrapMode.Once;
					m_model2.animation.Play("specialidle");
					string next_ani_name = string.Empty;
					next_ani_name = "city_idle";
					
					bool isHas = false;
					foreach (AnimationState ani in m_model2.animation)
					{
						if (ani.name == next_ani_name)
						{
							isHas = true;
							break;
						}
					}
					if (!isHas)
					{
						next_ani_name = "fight_idle";
					}

					AnimationState loopAni = m_model2.animation[next_ani_name];
					if (loopAni)
					{
						loopAni.wrapMode = WrapMode.Loop;
						m_model2.animation.PlayQueued(next_ani_name);
					}
				}
				
				m_model2.name = Tn_element.m_Name + Tn_element.m_UnitName;
				
				Transform[] ts = m_model2.GetComponentsInChildren<Transform>();
				
				
				foreach(Transform t in ts)
				{
					t.gameObject.layer = 11;
				}
			}
	}
}
