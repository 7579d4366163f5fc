/*
 * Runs the shop panel. It builds up to three tabs from shop-brush rows that match the current
 * ShopSource and the player's VIP level, selects the requested tab or the first one, and draws
 * that shop's goods either from SystemGlobal.ShopData or after a server request. Regular shops
 * become a two-row grid of priced cards, while shops 101, 102 and 103 become achievement cards
 * unlocked by rank, progress or hunter level. Server replies enter through OnShopInfoReceived and
 * AchevementItemsInfo_ReceiveEvent, and Update polls SendRefreshItem about once a second for timed
 * reopen requests. m_shopId, m_ShopBrush_CSV, m_RefreshCount, m_Tips and m_BtnObj are shared by
 * all these paths.
 */
using System;
using System.Collections.Generic;
using System.Collections;


using Game;



using UnityEngine;


/// <summary>
/// A full-screen panel kept in UI history. Active stores the requested shop, ActiveComplete binds
/// the prefab and opens the view, and DeActive destroys the spawned cards and shop girl before the
/// base class deactivates.
/// </summary>
class UIShop :UIBasePanel
{ 
    /// <summary>
    /// Members are cast to int and compared with each shop-brush row's m_ShopEntrance, so their
    /// order must match the entrance numbers in that table; Common is 0.
    /// </summary>
    public enum ShopSource
    {
        Common,
        PvP,
        SpringHuntingShop,
        HardChallengeShop,
        HunterShop,
		PvPMoreHero,
    }
    /// <summary>
    /// Set the first time SetScreenAdapt passes its checks, so the two cached positions below keep
    /// the prefab layout's positions and later offsets are applied to those originals instead of
    /// stacking.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;
    private Vector3 m_UI_posVec3;
    public enum ShopID
    {
        Common0 = 0,
        Common1 = 1,
        Common2 = 2,
        Pvp = 3,
        UnionCommon = 8,
        UnionAchievement = 104,
    }
    /// <summary>
    /// One shop tab: its button, its shop-brush row and its refresh state. SetTipsInfo fills m_Tips
    /// with the same running index it uses for m_shopBtn and m_RedPoint, so entry i of each list
    /// belongs to the same shop.
    /// </summary>
    public class ButtonAndID
    {
        public GameObject m_Button;
        public CData_ShopBrush_Element m_ShopInfo;			// 相关商店
        /// <summary>
        /// True once cached goods exist in SystemGlobal.ShopData or a reply for this shop has
        /// arrived; SelectTip sends an open request only while it is false.
        /// </summary>
        public bool m_bGet;									// 是否收到服务器的信息
        //-----------------------------------
        public byte m_TipRefreshCount;		// 该商店当前请求刷新计数
        /// <summary>
        /// Set by SendRefreshItem when the latest scheduled refresh moment is newer than the stored
        /// last refresh time; together with m_bFreeRefresh it gates the automatic reopen request.
        /// </summary>
        public bool m_bCouldRefresh;		// 该商店是否可以进行更新状态
        /// <summary>
        /// Cleared after SendRefreshItem sends one reopen request and set again by
        /// OnShopInfoReceived or SelectTip, which keeps the once-per-second poll from sending
        /// repeated requests while a reply is pending.
        /// </summary>
        public bool m_bFreeRefresh;			// 该商店是否免费刷新一次
        public ButtonAndID()
        {
            m_Button = null;
            m_ShopInfo = null;
            m_bGet = false;
            //-----------------------------------
            m_TipRefreshCount = 0;
            m_bCouldRefresh = false;
            m_bFreeRefresh = false;
        }
    };
    /// <summary>
    /// Rebuilt by SetTipsInfo each time OpenShopView runs.
    /// </summary>
    public List<ButtonAndID> m_Tips = new List<ButtonAndID>();

    //------------------------------  
    private UI_ShopUI m_uiShop = null;
    /// <summary>
    /// Stored by Create; SetTipsInfo lists only the shops whose entrance equals it.
    /// </summary>
    public ShopSource m_curSelSource = 0;
    /// <summary>
    /// Set after a paid refresh request so that the next OnShopInfoReceived draws the new goods
    /// after a half-second delay instead of at once; cleared there and in Create.
    /// </summary>
    private bool m_bRefresh = false;
    /// <summary>
    /// Reset-frame effect, shown when every goods quantity is zero; each RefreshGoodsIcon destroys
    /// it before it may load a new one.
    /// </summary>
    private GameObject effectobj = null;

    public UILabel m_ShopName = null;		// 商店名称
    public Transform m_talk = null;			// 商店提示信息
    public UILabel m_talkText = null;		// 商店提示信息正文

    public GameObject m_UI_BuyShopRefresh = null;		// 商店刷新界面
    public UILabel  m_Label_BuyConfirmText = null;	    // 刷新东西所需的货币信息
    public UILabel  m_Label_BuyConfirmnums = null;	    // 刷新需要的费用
    //-----------------------------------------models
    public Transform m_ModelPos = null;				    // 模型生成在这个世界坐标的位置
    public GameObject m_Model = null;				    // 生成的模型

    public UIButton m_button_Shop1 = null;
    public UIButton m_button_Shop2 = null;
    public UIButton m_button_Shop3 = null;
 
    //--------------------------------------------------
    public byte m_RefreshCount = 0;		        // 刷新计数
    /// <summary>
    /// Flat triples of [lowest refresh count, highest refresh count, cost], copied from the
    /// shop-brush row's m_Money and looked up with m_RefreshCount.
    /// </summary>
    public int[] m_RefreshMoney;				// 刷新money

    /// <summary>
    /// Shop type of the selected tab, -1 until SelectTip picks one. It chooses the
    /// SystemGlobal.ShopData entry that is drawn, switches to the achievement layout for 101 to
    /// 103, and turns on the special pricing of shop 1.
    /// </summary>
    public int m_shopId = -1;					// 显示商店模式
    /// <summary>
    /// SetTipsInfo leaves this on the last listed shop until SelectTip replaces it with the chosen
    /// tab's row.
    /// </summary>
    private CData_ShopBrush_Element m_ShopBrush_CSV = null;	// 商店策划刷新表
    /// <summary>
    /// Shop type passed to Active, or -1, which opens the first tab.
    /// </summary>
    public int m_setShopID = -1;

    //-------------------------------------------
    private List<GameObject> m_shopItemCommon = new List<GameObject>();	// 商品列表
    /// <summary>
    /// The three tab buttons from the prefab, added in Create; SetTipsInfo lists at most this many
    /// shops.
    /// </summary>
    private List<GameObject> m_shopBtn = new List<GameObject>();		// 商店按钮
    /// <summary>
    /// Red-point sprites, one per tab button, in the same order as m_shopBtn.
    /// </summary>
    private List<UISprite> m_RedPoint = new List<UISprite>();			// 红点提示
    //------------------------------------------
    private Dictionary<GameObject, int> m_BtnObj = new Dictionary<GameObject, int>();	// 按钮对应表

    /// <summary>
    /// Item ID mapped to the bag count at collection time, filled by GetNeedItemID. Only the keys
    /// are read, by CheckItem, to decide the need marker on a card.
    /// </summary>
    private Dictionary<int, int> m_needItem = new Dictionary<int, int>();				// 策划需要道具数目 (刷新红点提示)

    /// <summary>
    /// Cache of item-table rows for the goods IDs seen in ShowItems; this class adds entries and
    /// does not remove them.
    /// </summary>
    public Dictionary<int, CData_Item_Element> m_itemInfo = new Dictionary<int, CData_Item_Element>();		// 商品信息

    //-------------------------------------------
    public GameObject ShopGirl = null;
    /// <summary>
    /// Added to the shop girl once and given the four clip names below.
    /// </summary>
    public RoleAnimation shopGirlAnimation = null;

    /// <summary>
    /// Clip names passed to RoleAnimation.SetShopGirlAnim in CreateShopModel.
    /// </summary>
    public string enterAni = "shop_welcome";
    public string idleAni = "shop_standby";
    public string specialIdleAni = "shop_standby_special";
    public string buyAni = "shop_thank";

    /// <summary>
    /// Voice clips; every use checks IsNullOrEmpty, so an empty value skips playback.
    /// </summary>
    public string entershopAudio = "shopgirl_v1";
    public string buydiamandAudio = "shopgirl_v2";
    public string buygoldAudio = "shopgirl_v3";
    public string refreshshopAudio = "shopgirl_v4";
    //-------------------------------------------

    private string effectName = "common_ui_Shop_ResetFrame";

    /// <summary>
    /// Root of the last clicked achievement card, two levels above its button.
    /// AchevementItemsInfo_ReceiveEvent marks it sold out when the purchase reply arrives, and
    /// ShowAchievementItems resets it to null.
    /// </summary>
    public GameObject m_AchievementObj = null;

    /// <summary>
    /// Model name recorded by CreatModel.
    /// </summary>
    public String ModelTheLastName;

    /// <summary>
    /// Grid spacing of regular cards: the column is index / 2 times the X gap, and odd indices sit
    /// one Y gap lower.
    /// </summary>
    public float m_COMMONITEMXGAP = 230;
    public float m_COMMONITEMYGAP = 224;

    /// <summary>
    /// Column spacing of achievement cards, which sit in a single row.
    /// </summary>
    public float m_BIGITEMXGAP = 270;
    public float m_BIGITEMYGAP = 250;

    /// <summary>
    /// Each is set by the first diamond or coin purchase, so its voice line plays once; nothing in
    /// this class clears them.
    /// </summary>
    private bool isFirstbuydiamand = false;
    private bool isFirstbuygold = false;

    /// <summary>
    /// Seconds accumulated by Update toward the one-second SendRefreshItem poll.
    /// </summary>
    private float _curTime = 0;

    /// <summary>
    /// Marks the panel as kept in UI history and as full screen.
    /// </summary>
    public UIShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        base.bHistory = true;
        base.bFullScreenUI = true;
    }

    /// <summary>
    /// arg is either null or a boxed int shop type; unboxing any other type throws. The value is
    /// only stored here and is used once ActiveComplete opens the view.
    /// </summary>
    public override void Active(object arg)
    {
        if (arg == null)
        {
            m_setShopID = -1;
        }
        else
        {
            int tShopID = (int)arg;
            m_setShopID = tShopID;
        }
        base.Active(arg);  
    }
    /// <summary>
    /// Create must run first because it binds m_uiShop and the tab lists that OpenShopView reads.
    /// GetNeedItemID runs last, so cards drawn synchronously inside OpenShopView test need markers
    /// against the earlier contents of m_needItem.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create(m_curSelSource);
        base.ActiveComplete();
        OpenShopView(m_setShopID);

        GetNeedItemID();	// 获取所有商品需要的道具信息
    }
    //------------------------------------
    public override void SetScreenAdapt()
    {
        // Does nothing until Create has found the UI_ShopUI component.
        if (null == m_uiShop)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skipped when full-screen adaptation is off and camera FOV adaptation is on.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        // Both positions are cached only once, so repeated calls always offset the original
        // layout.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_uiShop.m_TopTitle.transform.localPosition;
            m_UI_posVec3 = m_uiShop.m_UI_pos.transform.localPosition;
        }

        // The title moves up by m_fAdaptDeltaY and the main block left by m_fAdaptDeltaX. Example:
        // a cached title y of 300 with a delta of 20 gives 320 on every call.
        float fX = m_TopTitleVec3.x;
        float fY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float fZ = m_TopTitleVec3.z;
        m_uiShop.m_TopTitle.transform.localPosition = new Vector3(fX, fY, fZ);

        fX = m_UI_posVec3.x - screenAdapt.m_fAdaptDeltaX;
        fY = m_UI_posVec3.y;
        fZ = m_UI_posVec3.z;
        m_uiShop.m_UI_pos.transform.localPosition = new Vector3(fX, fY, fZ);
    }

    //------------------------------------
    //收到商店数据的处理
    public void OnShopInfoReceived(ShopReceiveWrap shopData)
    {
        // Items are read from SystemGlobal.ShopData by the reply's shop ID rather than from
        // shopData itself, so that store must already hold the reply. The redraw through
        // RefreshShow uses m_shopId, which is the currently selected shop.
        ShopReceiveWrap.ShopItem[] items = SystemGlobal.ShopData[shopData.m_ucShopID].m_vecShopItem;
        if (items.Length > 0)
        {
            // After a paid refresh, the draw waits 0.5 s in a coroutine started on MonoMethodUtil.
            // An empty goods list draws nothing and leaves the old cards in place.
            if (m_bRefresh)
            {
                MonoMethodUtil.Instance.StartCoroutine(WaitAndRefresh(0.5f, items));
                m_bRefresh = false;
            }
            else
            {
                RefreshShow(items);
            }
        }
        // The refresh count, the dialog and the matching tab are updated even when the list is
        // empty; that tab is marked loaded and re-armed for a free refresh.
        m_RefreshCount = shopData.m_ucRefreshCount;
        m_UI_BuyShopRefresh.SetActive(false);
        for (int i = 0; i < m_Tips.Count; i++)
        {
            if (m_Tips[i].m_ShopInfo.m_ShopType == (int)shopData.m_ucShopID)
            {
                m_Tips[i].m_bGet = true;
                m_Tips[i].m_TipRefreshCount = shopData.m_ucRefreshCount;
                m_Tips[i].m_bCouldRefresh = false;
                m_Tips[i].m_bFreeRefresh = true;
            }
        }
        ShowTime();	// 显示刷新时间
    }
    //------------------------------------------
    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem temp)
    {
 		// Marks the last clicked achievement card as sold out, hides its button, then recomputes
 		// every tab's red point; m_RedPoint[i] pairs with m_Tips[i] because SetTipsInfo fills both
 		// with the same index. Ignored while the panel is inactive or no card was clicked.
 		if (Actived)
        {           
            if (m_AchievementObj != null)
            {
                UI_ShopItemBigUI item_1 = m_AchievementObj.GetComponent<UI_ShopItemBigUI>();
                if (item_1 != null)
                {
                    item_1.m_Sprite_SellOut.gameObject.SetActive(true);
                    item_1.m_Button_choose.SetActive(false);
                    {
                        int i = 0;
                        foreach (ButtonAndID bandI in m_Tips)
                        {
                            m_RedPoint[i].gameObject.SetActive(RefreshRedPoint(bandI.m_ShopInfo.m_ShopType));
                            ++i;
                        }
                    }				
                }
            }
		}
    }
    //-------------------------------------------
    IEnumerator WaitAndRefresh(float waitTime, ShopReceiveWrap.ShopItem[] items)
    {
        yield return new WaitForSeconds(waitTime);
        RefreshShow(items);
    }

    //-------------------------------------------
    private void ShowTime()
    {
        // Finds the first hour in m_Time later than the current server hour and shows it with the
        // same-day text; if none is later, it shows m_Time[0] with the next-day text. Example:
        // with {9,12,21}, at 14:xx it shows 21 the same day and at 22:xx it shows 9 the next day.
        // m_Time needs at least one entry, because aTm[timeIndex] is read afterwards.
        DateTime timeNow = CTools.Instance().GetServerTm();
        
        int hourNow = timeNow.Hour;
        int[] aTm = m_ShopBrush_CSV.m_Time;

        int timeIndex = 0;
        bool isNextDay = false;
        
        for (int i = 0; i < m_ShopBrush_CSV.m_Time.Length; i++)
        {
            timeIndex = i;
            if (hourNow < aTm[i])
            {
                isNextDay = false;
                break;
            }
            else
            {
                isNextDay = true;
                timeIndex = 0;
            }
        }

        int tipIndex = 0;
        if (isNextDay)
        {
            tipIndex = 1;
        }

        // "%d" in the localized format is replaced by the refresh hour as converted by
        // ChangeTimeByTimeZoneEx.
        string timeFormat = string.Empty;
        if (tipIndex == 0)
        {
            timeFormat = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTime").m_Name;
        }
        else
        {
            timeFormat = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshDay").m_Name;
        }

        String timeText = CTools.Instance().ChangeTimeByTimeZoneEx(aTm[timeIndex]);
        m_uiShop.m_Label_RefreshTime.text = timeFormat.Replace("%d", timeText);
    }
    //--------------------------
    private void RefreshShow(ShopReceiveWrap.ShopItem[] items)
    {

        ShowItems(m_shopId, items);
    }
    //-------------------------------------------
    public void RefreshBuyGoods(int index)
    {
        // Shop 1 is redrawn in full and replays the sale tag's scale tween; other shops only show
        // the sold-out mark on the card at index, which must lie within m_shopItemCommon.
        if (m_shopId == 1)
        {
            RefreshGoodsIcon(true);
        }
        else
        {
            UI_ShopItemCommonUI item = m_shopItemCommon[index].GetComponent<UI_ShopItemCommonUI>();
            if (item)
            {
                item.m_Sprite_SellOut.gameObject.SetActive(true);
            }
        }
    }

    //-------------------------------------------
    private void ShowItems(int curIndex, ShopReceiveWrap.ShopItem[] items)
    {
        // Caches the item-table row of each nonzero goods ID in m_itemInfo once per ID, then
        // redraws every card.
        for (int i = 0; i < items.Length; i++)
        {
            int iItemID = (int)items[i].uiItemID;
            if (iItemID != 0)
            {
                if (m_itemInfo.ContainsKey(iItemID) == false)
                {
                    CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID(iItemID);
                    m_itemInfo.Add(iItemID, element);
                }
            }
        }
        RefreshGoodsIcon();
    }
    //-------------------------------------------商品
    /// <summary>
    /// 显示商店商品
    /// </summary>
    public void RefreshGoodsIcon(bool bScale = false)
    {
        // 商品整体位置复位
        m_uiShop.m_GoodsPanel.transform.localPosition = Vector3.zero;
        // Resets both the panel position and its clip offset, so the scrolled list starts again at
        // the first column.
        m_uiShop.m_GoodsPanel.GetComponent<UIPanel>().clipOffset = Vector3.zero;
        // 删除所有商店商品
        for (int i = 0; i < m_shopItemCommon.Count; ++i)
        {
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);
        // 清除map
        m_BtnObj.Clear();
        // Old cards are already destroyed and the button map cleared, so a shop with no cached
        // data leaves an empty grid.
        if (!SystemGlobal.ShopData.ContainsKey(m_shopId))
        {
            return;
        }
        int len = SystemGlobal.ShopData[m_shopId].m_vecShopItem.Length;

        // Two rows of three hold six cards, so more than six goods turn on the two bgm8 side
        // sprites.
        if (len > 6)
        {
            m_uiShop.m_Sprite_bgm8left.gameObject.SetActive(true);
            m_uiShop.m_Sprite_bgm8right.gameObject.SetActive(true);
        }
        else
        {
            m_uiShop.m_Sprite_bgm8left.gameObject.SetActive(false);
            m_uiShop.m_Sprite_bgm8right.gameObject.SetActive(false);
        }

		// Stays true only if every drawn goods entry has quantity 0; in that case the reset-frame
		// effect is loaded after the loop.
		bool bZero = true;//商品全部本地不存在
        float fPosX = m_uiShop.m_ShopItemCommonPos.transform.localPosition.x;
        float fPosY = m_uiShop.m_ShopItemCommonPos.transform.localPosition.y;

        for (int i = 0; i < len; ++i)
        {
            // Takes a card from the UI prefab pool into the goods panel. A null card or missing
            // component ends the whole draw, so later goods are not drawn.
            GameObject goInstance = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommon, m_uiShop.m_GoodsPanel);
            if (null == goInstance)
            {
                return;
            }
            UI_ShopItemCommonUI item = goInstance.GetComponent<UI_ShopItemCommonUI>();
            if (null == item)
            {
                return;
            }
            //--------------------------
            if (i % 2 == 0)
            {
                // Cards fill two rows, column by column. Example: index 5 goes to column 5 / 2 =
                // 2, so x is fPosX + 2 × 230, and because it is odd it sits one Y gap of 224 below
                // fPosY.
                goInstance.transform.localPosition = new Vector3(fPosX + m_COMMONITEMXGAP * (i/2), fPosY, 0);
            }
            else
            {
                goInstance.transform.localPosition = new Vector3(fPosX + m_COMMONITEMXGAP * (i / 2), fPosY - m_COMMONITEMYGAP, 0);
            }
            //--------------------------
            goInstance.SetActive(true);
            // The button map stores the card index, which OnCommonShopItemClicked uses to find the
            // goods entry.
            UIEventListener.Get(item.m_Button_choose).onClick = OnCommonShopItemClicked;
            m_BtnObj.Add(item.m_Button_choose, i);
            // m_uiTime is read as a 32-bit sold-out mask with one bit per index, so this mark is
            // set only for the first 32 cards.
            if (i < 32)
            {
                bool bSell = CTools.Instance().GetBitFlag_UInt32(SystemGlobal.ShopData[m_shopId].m_uiTime, i);	// 不是限定兑换商店
                item.m_Sprite_SellOut.gameObject.SetActive(bSell);
            }
            // Shop 1 hides the sold-out mark and uses m_uiTime as its discount level further down;
            // when bScale is set, the sale tag's tween replays.
            if (m_shopId == 1)
            {
                item.m_Sprite_SellOut.gameObject.SetActive(false);
                if (bScale)
                {
                    TweenScale tweenScale = item.m_GameObject_Sale.GetComponent<TweenScale>();
                    tweenScale.PlayForward();
                }
            }
            //------------------------------
            if (bZero && SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum != 0)
            {
                bZero = false;
            }
            //------------------------------
            int iItemNum = SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum;
            string strDes = SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum.ToString();

            CData_Item_Element element = CData_Item.GetInstance().GetValue_ByItemID((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID);
            // When the item row reports an error, the name, the sale tag and the shop-1 price
            // rewrite are skipped, and the server price is shown unchanged.
            if (!element.GetError())
            {
                if (iItemNum > 0)
                {
                    item.m_Label_ItemName.text = element.m_ItemName + "×" + iItemNum;
                }
                else
                {
                    item.m_Label_ItemName.text = element.m_ItemName;
                }
                // Unit price in the goods' currency, taken from the matching m_BuyMoneyNN column;
                // any other currency ID leaves -1, which skips the sale tag.
                float fSeling = -1;
                switch (SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].ucMoneyID)
                {
                    case 50:
                        fSeling = element.m_BuyMoney50;
                        break;
                    case 51:
                        fSeling = element.m_BuyMoney51;
                        break;
                    case 53:
                        fSeling = element.m_BuyMoney53;
                        break;
                    case 54:
                        fSeling = element.m_BuyMoney54;
                        break;
                    case 55:
                        fSeling = element.m_BuyMoney55;
                        break;
                    case 56:
                        fSeling = element.m_BuyMoney56;
                        break;
                    case 58:
                        fSeling = element.m_BuyMoney58;
                        break;
                }
                if (fSeling > 0)
                {
                    // Sale level in tenths: the price paid divided by the full price of the stack,
                    // times 10. Example: 150 for 2 units at 100 gives 150 / 200 × 10 = 7.5, which
                    // rounds half up to 8 and is shown as "- 20 %". Shop 1 uses m_uiTime + 1 as
                    // the level instead.
                    float fSale = (float)(SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum / (fSeling * iItemNum)) * 10;
                    if (m_shopId == 1)
                    {
                        fSale = SystemGlobal.ShopData[m_shopId].m_uiTime + 1;
                    }

                    // Levels at or below 0.1 are raised to 0.1 and round to 0; at 10 or more the
                    // price is not below full, so the sale tag is hidden.
                    if (fSale <= 0.1)
                    {
                        fSale = (float)0.1;
                    }
                    else if (fSale >= 10)
                    {
                        item.m_GameObject_Sale.SetActive(false);
                    }
                    int percentNum = (int)fSale;
                    if (fSale - percentNum >= 0.5f)
                    {
                        percentNum++;
                    }
                    item.m_Label_SaleNum.text = percentNum.ToString();

                    // With language ID 6, the separate sale label is shown next to the bare
                    // number. Otherwise the number becomes a percentage off, 100 minus ten times
                    // the rounded level.
                    item.m_Label_Sale.gameObject.SetActive(false);
                    if (CLanguage.m_CurLanguageID == 6)
                    {
                        item.m_Label_Sale.gameObject.SetActive(true);
                    }
                    else if (fSale >= 0.1 && fSale <= 10)
                    {
                        item.m_Label_SaleNum.text = "- " + (100 - percentNum * 10).ToString() + " %";
                    }

                    if (m_shopId == 1)
                    {
                        // Shop 1 recomputes its price as unit price × count × (m_uiTime + 1) / 10,
                        // at least 1, and writes it back into SystemGlobal.ShopData, where
                        // OnCommonShopItemClicked reads it for the diamond check. Example: 100 × 2
                        // × 8 / 10 = 160; a level of 10 or more charges the full 200.
                        int num = (int)(fSeling * iItemNum * (SystemGlobal.ShopData[m_shopId].m_uiTime + 1) / 10);
                        if (SystemGlobal.ShopData[m_shopId].m_uiTime + 1 >= 10)
                        {
                            num = (int)fSeling * iItemNum;
                        }
                        if (num <= 0)
                        {
                            num = 1;
                        }
                        SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum = (uint)num;
                        strDes = num.ToString();
                    }
                }
            }
            // 设置购买相关货币信息
            CData_Item_Element element2 = CData_Item.GetInstance().GetValue_ByItemID(SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].ucMoneyID);
            // icon
            if (!element2.GetError())
            {
                // The currency's own item row chooses the price icon: known icon names map to
                // fixed sprites, sizes and colour markup, and any other name is used as the sprite
                // at 37×37 with uncoloured text.
                switch (element2.m_Icon)
                {
                    case "item50":
                        item.m_Sprite_Buy.spriteName = "item_diamond";
                        item.m_Sprite_Buy.SetDimensions(46, 39);
                        strDes = "[FF00FF]" + strDes + "[-]";
                        break;
                    case "item51":
                        item.m_Sprite_Buy.spriteName = "item_gold";
                        item.m_Sprite_Buy.SetDimensions(37, 37);
                        strDes = "[FFFF00]" + strDes + "[-]";
                        break;
                    case "item53":
                        item.m_Sprite_Buy.spriteName = "item_pvpcurrency";
                        item.m_Sprite_Buy.SetDimensions(40, 40);
                        strDes = "[FFFF00]" + strDes + "[-]";
                        break;
                    case "item54":
                        item.m_Sprite_Buy.spriteName = "item_springcurrency";
                        item.m_Sprite_Buy.SetDimensions(40, 40);
                        strDes = "[00FFFF]" + strDes + "[-]";
                        break;
                    case "item55":
                        item.m_Sprite_Buy.spriteName = "item_coin_55";
                        item.m_Sprite_Buy.SetDimensions(40, 40);
                        strDes = "[00FFFF]" + strDes + "[-]";
                        break;
                    case "item56":
                        item.m_Sprite_Buy.spriteName = "item_coin_56";
                        item.m_Sprite_Buy.SetDimensions(40, 40);
                        strDes = "[00FFFF]" + strDes + "[-]";
                        break;
                    case "item58":
                        item.m_Sprite_Buy.spriteName = "item_coin_58";
                        item.m_Sprite_Buy.SetDimensions(40, 40);
                        strDes = "[00FFFF]" + strDes + "[-]";
                        break;
                    default:
                        item.m_Sprite_Buy.spriteName = element2.m_Icon;
                        item.m_Sprite_Buy.SetDimensions(37, 37);
                        break;
                }
            }
            // 数量
            item.m_Label_Buy.text = strDes;
            // icon
            GameObject retObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, item.m_ItemIconPos.gameObject);
            // The item icon is a second pooled object under the card. Pressing it goes to
            // IconPress, which reads the UIEquipPro added here.
            if (null == retObj)
            {
                return;
            }
            UIEventListener.Get(retObj).onPress = IconPress;
            UIEquipPro equipPro = retObj.AddComponent<UIEquipPro>();
            if (null == equipPro)
            {
                return;
            }
            equipPro.SetItemPro((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID);
            if (iItemNum > 0)
            {
                equipPro.ShowNum(SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum, true);
            }
            retObj.SetActive(true);
            //-------------
            m_shopItemCommon.Add(goInstance);
            if (CheckItem((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID))
            {
                item.m_Label_Need.gameObject.SetActive(true);
            }
            else
            {
                item.m_Label_Need.gameObject.SetActive(false);
            }
        }
        // The previous effect is destroyed on every redraw. A new one is loaded asynchronously and
        // placed by PlayEffStart only when all quantities were zero.
        UnityEngine.Object.Destroy(effectobj);
        if (bZero)
        {
            Game.ResourceManager.Instance.AddTaskLoad(effectName, PlayEffStart);
        }
    }

    //--------------------
    public bool CheckItem(int itemID)
    {
        // True only for items of table type 50 or 3 that GetNeedItemID put into m_needItem.
        bool back = false;
        CData_Item_Element csv_item = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (csv_item.m_Type != 50 && csv_item.m_Type != 3)
        {
            return back;
        }

        if (m_needItem.ContainsKey(itemID))
        {
            back = true;
        }
        return back;

    }

    //--------------------
    /// <summary>
    /// icon鼠标悬浮
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        // A press opens the item tooltip anchored on the icon, and the release closes it. The icon
        // must carry the UIEquipPro added by RefreshGoodsIcon.
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
    //--------------------------
    private void PlayEffStart(UnityEngine.Object effectRes)
    {
        // A failed load adds no effect. Otherwise the effect is placed on the refresh background,
        // sorted to render before it and parented to it at unit scale.
        if (effectRes == null)
        {
            return;
        }
        effectobj = UnityEngine.Object.Instantiate(effectRes, m_uiShop.m_Background_Refresh.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobj, m_uiShop.m_Background_Refresh);
        effectobj.transform.parent = m_uiShop.m_Background_Refresh.transform;
        effectobj.transform.localScale = Vector3.one;
    }
	//--------------------------
    public static void SetMoneyIcon(UISprite m_UISprite, MoneyType moneyId)
    {
        // Maps a currency type to its sprite name; any other type leaves the name empty.
        string tIconName = string.Empty;	

        switch (moneyId)
        {
            case MoneyType.diamond:
                tIconName = "icon_diomand_add";	
                break;
            case MoneyType.coin:
                tIconName = "icon_gold_add";	
                break;
			case MoneyType.battle:
				tIconName = "Reward_Battle";
				break;
			case MoneyType.brand:
				tIconName = "Reward_Brand";
				break;
			case MoneyType.medal:
				tIconName = "Reward_Medal";
				break;
			case MoneyType.AccountExp:
				tIconName = "Reward_MasterEXP";
				break;
        }
        m_UISprite.spriteName = tIconName;
    }
    //--------------------
    public void OpenShopView(int tShopID)
    {
		//主城资源条的移动
		UI_CityMainLogic.Instance().MoveMoneyInfo (m_uiShop.transform);

        // Order matters: the tabs and m_ShopBrush_CSV must exist before OpenView shows the title
        // and before selection reads m_Tips. With a requested shop, every tab of that type is
        // selected, and if none matches nothing is selected. Without one, the first tab is
        // selected, so at least one shop must be listed.
        SetTipsInfo();
        //--------------
        OpenView();
        //--------------
        // 选中商店
        if (tShopID >= 0)
        {
            for (int i = 0; i < m_Tips.Count; i++)
            {
                if (m_Tips[i].m_ShopInfo.m_ShopType == tShopID)
                {
                    SelectTip(m_Tips[i].m_Button);
                }
            }
        }
        else
        {
            // 选中第一个商店
            SelectTip(m_Tips[0].m_Button);
        }
    }
    //--------------------
    //关闭
    void CloseIsRefresh(GameObject go)
    {
        m_UI_BuyShopRefresh.SetActive(false);
    }
    //--------------------
    //请求刷新界面
    void IsRefresh(GameObject go)
    {
        // Builds the refresh confirmation. The cost comes from the triple in m_Money whose
        // inclusive range holds m_RefreshCount; a later matching triple wins, and no match costs
        // 0. Example: {0,2,20, 3,5,50} with a count of 4 costs 50.
        int tItemNum = 0;
        m_RefreshMoney = m_ShopBrush_CSV.m_Money;//刷新所需货币数量信息

        for (int i = 0; i < m_RefreshMoney.Length / 3; i++)
        {
            if (this.m_RefreshCount >= m_RefreshMoney[i * 3] && this.m_RefreshCount <= m_RefreshMoney[i * 3 + 1])
            {
                tItemNum = m_RefreshMoney[i * 3 + 2];
            }
        }

        string tname = "";
        // tname stays empty if the lookup returns null.
        CData_Item_Element tItemData = CData_Item.GetInstance().GetValue_ByItemID(m_ShopBrush_CSV.m_MoneyID);

        if (tItemData != null) { tname = tItemData.m_ItemName; }

        int haveItem = 0;

        // Reads the balance of the refresh currency by MoneyID; unlisted currencies count as 0, so
        // any positive cost takes the not-enough branch.
        switch ((MoneyID)m_ShopBrush_CSV.m_MoneyID)
        {
            case MoneyID.Money_ID_Diamond:
                haveItem = (int)UnitySystemConf.SystemData.m_uiDamond;
                break;
            case MoneyID.Money_ID_Gold:
                haveItem = (int)UnitySystemConf.SystemData.m_uiGold;
                break;
            case MoneyID.Money_ID_Fatigue:
                haveItem = (int)UnitySystemConf.SystemData.m_ucFatigue;
                break;
            case MoneyID.Money_ID_ArenaGold:
                haveItem = (int)UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case MoneyID.Money_ID_BossGold:
                haveItem = (int)UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case MoneyID.Money_ID_MedalGold:
                haveItem = (int)UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case MoneyID.Money_ID_HunterMoney:
                haveItem = (int)UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case MoneyID.Money_ID_KingMedal:
                haveItem = (int)UnitySystemConf.SystemData.m_iKingMedal;
                break;
            default:
                break;
        }

        // Not enough: the second text set is filled and the charge view replaces the buy button.
        // Enough: the cost and currency name fill the confirm text, the count fills the count
        // text, and RefreshState may override it at the cap.
        if (haveItem < tItemNum)
        {
            CData_AttributeName_Element element1 = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshText3");
            if (element1 != null)
            {
                m_uiShop.m_Label_BuyConfirmText2.text = element1.m_Name.Replace("%d", tname);
            }
            string tCountStr = this.m_RefreshCount.ToString();

            CData_AttributeName_Element element2 = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopRefreshTips);
            if (element2 != null)
            {
                m_uiShop.m_Label_BuyConfirmnums2.text = element2.m_Name.Replace("%d", tCountStr);
            }
            m_UI_BuyShopRefresh.SetActive(true);
            m_uiShop.m_GameObject_charge.SetActive(true);
            m_uiShop.m_button_BuyShopRefresh.SetActive(false);
        }
        else
        {
            string tReturnStr = tItemNum.ToString() + tname;

            CData_AttributeName_Element tItemEle = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopConfirmTips);
            if (tItemEle != null)
            {
                m_Label_BuyConfirmText.text = tItemEle.m_Name.Replace("%d", tReturnStr);
            }

            tReturnStr = m_RefreshCount.ToString();

            CData_AttributeName_Element tElement = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopRefreshTips);
            if (tElement != null)
            {
                m_Label_BuyConfirmnums.text =tElement.m_Name.Replace("%d", tReturnStr);
            }

            m_UI_BuyShopRefresh.SetActive(true);
            m_uiShop.m_GameObject_charge.SetActive(false);
            m_uiShop.m_button_BuyShopRefresh.SetActive(true);
            RefreshState();
        }
    }
    //-------------
    void RefreshState()
    {
        // At 9999 or more refreshes, the refresh button is hidden and the count text becomes the
        // max message.
        m_uiShop.m_Button_Refresh.SetActive((m_RefreshCount < 9999));
        if (m_RefreshCount >= 9999)
        {
            CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTextMax");
            m_uiShop.m_Label_BuyConfirmnums.text = element.m_Name;
        }
    }
    //---------------------
    /// <summary>
    /// 确定刷新
    /// </summary>
    void RefreshView(GameObject go)
    {
        // Pays for a refresh. It recomputes the same cost as IsRefresh, checks the balance by
        // literal currency IDs, and if that is enough asks the server to refresh m_shopId and sets
        // m_bRefresh, so the reply draws after a delay. Otherwise it opens the not-enough-money
        // confirm. The refresh voice plays in both cases.
        m_RefreshMoney = m_ShopBrush_CSV.m_Money;

        int tItemNum = 0;
        for (int i = 0; i < m_RefreshMoney.Length / 3; i++)
        {
            if (this.m_RefreshCount >= m_RefreshMoney[i * 3] && this.m_RefreshCount <= m_RefreshMoney[i * 3 + 1])
            {
                tItemNum = m_RefreshMoney[i * 3 + 2];
            }
        }

        int haveItem = 0;
        // Currency IDs not listed here leave the balance at 0, so only a zero cost passes the
        // check.
        switch (m_ShopBrush_CSV.m_MoneyID)
        {
            case 50:
                haveItem = (int)UnitySystemConf.SystemData.m_uiDamond;
                break;
            case 51:
                haveItem = (int)UnitySystemConf.SystemData.m_uiGold;
                break;
            case 53:
                haveItem = (int)UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case 54:
                haveItem = (int)UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case 55:
                haveItem = (int)UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case 56:
                haveItem = (int)UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case 58:
                haveItem = (int)UnitySystemConf.SystemData.m_iKingMedal;
                break;
        }

        if (haveItem >= tItemNum)
        {
            UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Refresh, (byte)m_shopId);

            m_bRefresh = true;

            ShowShop();
        }
        else
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }


        if (!string.IsNullOrEmpty(refreshshopAudio))
        {
            MusicPlayer.StartPlayMusic(refreshshopAudio, false, 1f, true);

        }
    }
    //-----------------
    void FreeRefresh(GameObject go)
    {
        // Sends an open request, not a refresh request, for the current shop.
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (byte)m_shopId);
    }
    //----------------------
    void OnCommonShopItemClicked(GameObject go)
    {
        // Only buttons of the current regular grid are in the map, and the value is the card
        // index.
        if (false == m_BtnObj.ContainsKey(go))
        {
            return;
        }
        int tItemIndex = m_BtnObj[go];
        if (!SystemGlobal.ShopData.ContainsKey(m_shopId))
        {
            ILog.Warn("SystemGlobal.ShopData.ContainsKey " + m_shopId);
            return;
        }
        // Entries with quantity 0 do not open, except in shop 1.
        if (SystemGlobal.ShopData[m_shopId].m_vecShopItem[tItemIndex].usItemNum == 0 && m_shopId != 1)
        {
            return;
        }

        // A diamond price above the balance shows the go-to-charge prompt instead of the item
        // view.
        if (SystemGlobal.ShopData[m_shopId].m_vecShopItem[tItemIndex].ucMoneyID == (int)MoneyID.Money_ID_Diamond)
        {
            int costNum = (int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[tItemIndex].uiMoneyNum;
            if (costNum > UnitySystemConf.SystemData.m_uiDamond)
            {
                m_uiShop.m_GameObject_GoToCharge.SetActive(true);
                return;
            }
        }

        // The item view receives the shop ID and index and reads the entry from
        // SystemGlobal.ShopData itself.
        UIItemInfo.ItemShowInfo _info = new UIItemInfo.ItemShowInfo();
        _info._openFrom = UIItemInfo.OpenFrom.shop;
        _info.shopId = m_shopId;
        _info.index = tItemIndex;

        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, _info, true, eUIPrioType.Prio_Panel);
    }
    /// <summary>
    /// Both page handlers redraw the whole grid.
    /// </summary>
    void GotoLastPage(GameObject go)
    {
        RefreshGoodsIcon();
    }
    void GotoNextPage(GameObject go)
    {
        RefreshGoodsIcon();
    }

    //---------------------
    private void OpenView()
    {

        // First offers the sell panel when the bag holds sell-only items, then fills in the shop
        // title and talk line.
        DecideSell();

        ShowShop();

    }

    //-----------------
    private void DecideSell()
    {
        // Collects every item-table row with m_OnlySell == 1 that the bag contains, as item ID to
        // bag count, and opens the sell panel with them; when there are none, nothing opens.
        Dictionary<int, int> cdi3_Only = new Dictionary<int, int>();
        Dictionary<int, int> bag_Item = new Dictionary<int, int>();

        foreach (var item in CData_Item.GetInstance().GetAll().Values)
        {
            if (item.m_OnlySell == 1)
            {
                cdi3_Only.Add(item.m_ItemID, item.m_OnlySell);
            }
        }

        foreach (var item in cdi3_Only.Keys)
        {
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(item))
            {
                bag_Item.Add(item, UnitySystemConf.SystemData.m_BagData[item]);
            }
        }

        if (bag_Item.Count == 0)
        {
            return;
        }
        else
        {
            Mgr.UI.Active(FrameID.FRFRAME_SHOPSELL, bag_Item, true, eUIPrioType.Prio_Default); ;
            return;
        }
    }

    //-----------------
    private void ShowShop()
    {
        // Shows the selected row's title text and picture and one of its three talk lines, chosen
        // by Random.Range(0, 3), which returns 0, 1 or 2.
        m_ShopName.text = m_ShopBrush_CSV.m_TitleText;
        m_uiShop.m_Sprite_ShopTitlebg.spriteName = m_ShopBrush_CSV.m_TitlePic;
        int idx  = UnityEngine.Random.Range(0, 3);
        switch (idx)
        {
            case 0:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom1;
                break;
            case 1:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom2;
                break;
            case 2:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom3;
                break;
        }

        // The talk bubble's parent needs at least two TweenAlpha components; both restart from the
        // beginning, so the bubble fades in again.
        TweenAlpha[] tweenAlphaArr = m_talkText.transform.parent.GetComponents<TweenAlpha>();
        if (tweenAlphaArr != null)
        {
            tweenAlphaArr[0].ResetToBeginning();
            tweenAlphaArr[1].ResetToBeginning();

            tweenAlphaArr[0].PlayForward();
            tweenAlphaArr[1].PlayForward();
        }

    }

    //------------------  

    private void CreatModel(UnityEngine.Object modelRes)
    {
        // Load callback that builds the row's master model once, while m_Model is still null:
        // placed at m_ModelPos with a Y rotation of m_Model360, scaled by m_Modelcicun, with
        // skinned meshes moved to layer 11 and sorted before the background. The looping
        // fight_idle clip plays on every call.
        CData_ShopBrush_Element element = this.m_ShopBrush_CSV;
        string modelName = element.m_MasterModel;
        ModelTheLastName = modelName;

        float m360 = element.m_Model360;
        float mScale = element.m_Modelcicun;

        if (m_Model == null)
        {

            m_Model = UnityEngine.Object.Instantiate(modelRes, m_ModelPos.position, Quaternion.Euler(new Vector3(0, m360, 0))) as GameObject;
            m_Model.transform.parent = m_ModelPos;
            m_Model.transform.localPosition = Vector3.zero;

            // Multiplies the prefab's own scale on each axis. Example: a factor of 1.5 on a prefab
            // of scale 1 gives 1.5 everywhere.
            m_Model.transform.localScale = new Vector3(mScale * m_Model.transform.localScale.x, mScale * m_Model.transform.localScale.y, mScale * m_Model.transform.localScale.z);

            SkinnedMeshRenderer[] sms = m_Model.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer sm in sms)
            {
                sm.gameObject.layer = 11;
            }

            if (m_uiShop.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_Model, m_uiShop.m_Sprite_bg);
            }
        }

        if (m_Model)
        {
            m_Model.animation.wrapMode = WrapMode.Loop;
            m_Model.animation.Play("fight_idle");
        }

    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    void Close(GameObject go)
    {
        // Clears any special coin shown in the resource bar, then returns to the last linked
        // panel, with the main city scene name as the fallback.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, UISceneLoading.Instance.MainCitySceneName);
    }

    /// <summary>
    /// 打开充值界面
    /// </summary>
    /// <param name="go"></param>
    void OpenRecharpe(GameObject go)
    {
        // Hides the diamond prompt before opening the recharge panel.
        m_uiShop.m_GameObject_GoToCharge.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    void RechargeClose(GameObject go)
    {
        if (m_uiShop.m_GameObject_GoToCharge != null)
        {
            m_uiShop.m_GameObject_GoToCharge.SetActive(false);
        }
    }

    void ShutDownCharge(GameObject go)
    {
        m_UI_BuyShopRefresh.SetActive(false);
    }

    //--------------
    public override void DeActive()
    {
        // Destroys the shop girl and every spawned card before the base class deactivates the
        // panel.
        UnityEngine.Object.Destroy(ShopGirl);

        for (int i = 0; i < m_shopItemCommon.Count; ++i)
        {
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);

        base.DeActive();
    }

    public void Create(ShopSource ss = ShopSource.Common)
    {
        // Binding happens once per panel: button handlers, the three tab buttons and red points,
        // the talk bubble and model anchor found by child name, and screen adaptation. Each call
        // then reloads the shop girl asynchronously, hides the three coin counters and the refresh
        // dialog, stores the source, plays the entry voice and clears m_bRefresh.
        if (this.BeCreate == false)
        {

            m_uiShop = FrameObj.GetComponent<UI_ShopUI>();

            // Without UI_ShopUI on the frame, the method returns before any binding or per-call
            // step.
            if (null == m_uiShop)
            {
                return;
            }

            UIEventListener.Get(m_uiShop.m_Button_Refresh).onClick = IsRefresh;//刷新界面
            UIEventListener.Get(m_uiShop.m_Button_BuyConfirm).onClick = RefreshView;//确定刷新
            UIEventListener.Get(m_uiShop.m_Button_BuyConfirm2).onClick = ShutDownCharge;//关闭充值界面
            UIEventListener.Get(m_uiShop.m_Button_BuyClose).onClick = CloseIsRefresh;//关闭
            UIEventListener.Get(m_uiShop.m_Button_Closeshop).onClick = Close;//关闭

            UIEventListener.Get(m_uiShop.m_Button_GoToCharge).onClick = OpenRecharpe;
            UIEventListener.Get(m_uiShop.m_Button_GoToChargeClose).onClick = RechargeClose;//关闭钻石资源提示
            //------------------------
            m_button_Shop1 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop1").GetComponent<UIButton>();
            m_button_Shop2 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop2").GetComponent<UIButton>();
            m_button_Shop3 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop3").GetComponent<UIButton>();
            //-----------------------------
            m_ShopName = m_uiShop.m_Label_ShopName;

            m_talk = m_uiShop.m_UI_pos.transform.FindChild("Sprite_NpcTalk");
            m_talkText = m_talk.transform.FindChild("Label_NpcTalk").GetComponent<UILabel>();

            m_ModelPos = m_uiShop.m_UI_pos.transform.FindChild("m_GameObject_ModelPos");

            m_UI_BuyShopRefresh = m_uiShop.m_UI_BuyShopRefresh;

            m_UI_BuyShopRefresh.SetActive(false);

            m_Label_BuyConfirmText = m_uiShop.m_Label_BuyConfirmText;
            m_Label_BuyConfirmnums = m_uiShop.m_Label_BuyConfirmnums;

            //----------------------添加按钮
            m_shopBtn.Clear();
            m_shopBtn.Add(m_uiShop.m_Button_shop1);
            m_shopBtn.Add(m_uiShop.m_Button_shop2);
            m_shopBtn.Add(m_uiShop.m_Button_shop3);
            // All three tabs start visible and call SelectTip; SetTipsInfo later hides those
            // without a shop.
            foreach (GameObject item in m_shopBtn)
            {
                item.SetActive(true);
                UIEventListener.Get(item).onClick = SelectTip;
            }
            //----------------------添加红点
            m_RedPoint.Clear();
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop1);
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop2);
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop3);

            //------------分辨率适配
            SetScreenAdapt();
        }
        //-------------------
        Game.ResourceManager.Instance.AddTaskLoad("shop_girl", CreateShopModel);
        m_uiShop.m_GameObject_WarCoin.SetActive(false);
        m_uiShop.m_GameObject_SpringHuntCoin.SetActive(false);
        m_uiShop.m_GameObject_BadgeCoin.SetActive(false);
        m_UI_BuyShopRefresh.SetActive(false);
        //--------------------
        m_curSelSource = ss;

        if (!string.IsNullOrEmpty(entershopAudio))
        {
            MusicPlayer.StartPlayMusic(entershopAudio, false, 1f, true);

        }

        m_bRefresh = false;

    }

    private void CreateShopModel(UnityEngine.Object tObj)
    {
        // A failed load keeps the current girl.
        if (tObj == null)
        {
            return;
        }

        // Replaces any previous girl, moves her whole hierarchy to the GameUI layer, puts her
        // under the NPC anchor with an identity local transform, and sorts her behind
        // m_Sprite_ShopBefore.
        UnityEngine.Object.Destroy(ShopGirl);
        ShopGirl = UnityEngine.Object.Instantiate(tObj) as GameObject;
        int goLayer = LayerMask.NameToLayer("GameUI");
        ComFunc.ChangeLayer(ShopGirl, false, goLayer);
        ShopGirl.transform.parent = m_uiShop.m_NPCPos.transform;
        ShopGirl.transform.localPosition = Vector3.zero;
        ShopGirl.transform.localEulerAngles = Vector3.zero;
        ShopGirl.transform.localScale = Vector3.one;

        ChangeRenderQueue.SetGoBehindTarget(ShopGirl, m_uiShop.m_Sprite_ShopBefore);

        // Starts the special idle loop only if the clip exists and is not already playing.
        if (ShopGirl.animation && ShopGirl.animation["shop_standby_special"]) {
            if (!ShopGirl.animation.IsPlaying("shop_standby_special"))
            {
                ShopGirl.animation.wrapMode = WrapMode.Loop;
                ShopGirl.animation.Play("shop_standby_special", PlayMode.StopAll);
            }
        }


        if (ShopGirl)
        {

            // RoleAnimation is added only while the field is null, then given the four clip names.
            if (shopGirlAnimation == null)
            {
                shopGirlAnimation = ShopGirl.AddComponent<RoleAnimation>();
            }
            shopGirlAnimation.SetShopGirlAnim(enterAni, idleAni, specialIdleAni, buyAni);    
        }
      }

    /// <summary>
    /// 播放购买成功的声音和动作
    /// </summary>

    public void PlayBuySucAni(MoneyType mnyType)
    {
        // The thanks animation plays on every purchase, but each voice plays only for the first
        // diamond or first coin purchase. shopGirlAnimation must already be set by
        // CreateShopModel.
        shopGirlAnimation.PlayShopBuyOKAni();

        switch (mnyType)
        {
            case MoneyType.diamond:
                if (!isFirstbuydiamand)
                {
                    isFirstbuydiamand = true;
                    if (!string.IsNullOrEmpty(buydiamandAudio))
                    {
                        MusicPlayer.StartPlayMusic(buydiamandAudio, false, 1f, true);

                    }
                }
                break;
            case MoneyType.coin:
                if (!isFirstbuygold)
                {
                    isFirstbuygold = true;
                    if (!string.IsNullOrEmpty(buygoldAudio))
                    {
                        MusicPlayer.StartPlayMusic(buygoldAudio, false, 1f, true);

                    }
                }
                break;
        }

    }


    /*商店物品自动刷新*/
    public override void Update()
    {
        // Adds up frame time and polls SendRefreshItem once a second has passed; resetting to 0
        // drops the part beyond one second.
        base.Update();
        _curTime +=   Time.deltaTime;
        if (_curTime >= 1.0f)
        {
            _curTime = 0;
            SendRefreshItem();
        }
    }
    public void SendRefreshItem()
    {
        // Shops 101 to 103 have no timed refresh.
        if (m_shopId == 101 || m_shopId == 102 || m_shopId == 103 )
        {
            return;
        }

        // Server seconds since 1970 become local time, then the loop finds the latest refresh hour
        // already reached. Example with {9,12,21}: at 14:xx it stops at 21, so the last refresh is
        // 12; at 22:xx it runs out, giving 21 today; at 8:xx it stops at index 0, giving 21
        // yesterday.
        uint tSeverTime = CTools.Instance().GetSeverTime();
        DateTime time = (new DateTime(1970,1,1,0,0,0).AddSeconds(tSeverTime)).ToLocalTime();
        int hourNow = time.Hour;
        int[] refTime = m_ShopBrush_CSV.m_Time;
      
        int timeIndex = 0;
        for (int j = 0; j < m_ShopBrush_CSV.m_Time.Length; j++)
        {
            timeIndex = j;
            if (hourNow < refTime[j])
            {
                break;
            }          
            timeIndex = 0;
        }
        int tipIndex = timeIndex - 1;
        if (timeIndex == 0)
        {
            tipIndex = refTime.Length - 1;
            if (hourNow < refTime[0])
            {
                time = time.AddDays(-1);
            }
        }
        
        // The refresh moment is taken as 3 seconds past that hour.
        DateTime lastRefreshTime = new DateTime(time.Year, time.Month, time.Day, refTime[tipIndex], 0, 3);

        uint tTimeStamp = CTools.Instance().GenerateTimeStamp_Int64(lastRefreshTime);//最近一次刷新时间戳
      
        for (int i = 0; i < m_Tips.Count; i++)
        {
            if (m_Tips[i].m_ShopInfo.m_ShopType == m_shopId)
            {
                // Multi-hour schedules arm the tab once that moment is later than the stored last
                // refresh; a single-hour schedule also needs the server time to be past it. Both
                // require SystemGlobal.ShopLastRefreshTime to already hold this shop.
                if (SystemGlobal.ShopLastRefreshTime.ContainsKey(m_shopId) && refTime.Length > 1 && tTimeStamp > SystemGlobal.ShopLastRefreshTime[m_shopId])
                {
                    m_Tips[i].m_bCouldRefresh = true;
                }
                else if (SystemGlobal.ShopLastRefreshTime.ContainsKey(m_shopId) && refTime.Length == 1 && tSeverTime > tTimeStamp 
                    && tTimeStamp > SystemGlobal.ShopLastRefreshTime[m_shopId])
                {
                    m_Tips[i].m_bCouldRefresh = true;
                }
                else
                {
                    m_Tips[i].m_bCouldRefresh = false;
                }
                // Sends one reopen request per armed tab: the stored time becomes now and
                // m_bFreeRefresh is cleared, so later polls do not resend until a reply or a tab
                // selection sets it again.
                if (m_Tips[i].m_bCouldRefresh && m_Tips[i].m_bFreeRefresh)
                {
                    SystemGlobal.ShopLastRefreshTime[m_shopId] = CTools.Instance().GetSeverTime();
                    UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (byte)m_shopId);
                    m_Tips[i].m_bFreeRefresh = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置tipCSV信息
    /// </summary>
    private void SetTipsInfo()
    {
        // Walks every shop-brush row in dictionary order and keeps, up to the number of buttons,
        // those whose entrance equals m_curSelSource and whose VIP threshold the player meets. The
        // nth match gets button n, its label, red point n and a ButtonAndID, marked loaded if
        // cached goods exist. The remaining buttons are hidden.
        m_Tips.Clear();
        Dictionary<int, CData_ShopBrush_Element> shopBrushes = CData_ShopBrush.GetInstance().GetAll();
        int tipCount = 0;
        foreach (var item in shopBrushes)
        {
            if (tipCount < m_shopBtn.Count
                && item.Value.m_ShopEntrance == (int)m_curSelSource
                && UnitySystemConf.SystemData.m_ucVipLv >= item.Value.m_VIPLvLimitShow)
            {
                m_shopBtn[tipCount].SetActive(true);
                UILabel tipLabel = m_shopBtn[tipCount].GetComponentInChildren<UILabel>();
                if (tipLabel != null)
                {
                    tipLabel.text = DataHelper.GetValue_ByIndex_AttributeName(item.Value.m_TitlePaperText).m_Name;
                }

                //--------------------------
                ButtonAndID tBandID = new ButtonAndID();
                tBandID.m_Button = m_shopBtn[tipCount];
                tBandID.m_ShopInfo = item.Value;
                tBandID.m_bGet = false;
                if (SystemGlobal.ShopData.ContainsKey(tBandID.m_ShopInfo.m_ShopType)
                    && SystemGlobal.ShopData[tBandID.m_ShopInfo.m_ShopType].m_vecShopItem.Length > 0)
                {
                    tBandID.m_bGet = true;
                    tBandID.m_TipRefreshCount = SystemGlobal.ShopData[tBandID.m_ShopInfo.m_ShopType].m_ucRefreshCount;
                }
                m_Tips.Add(tBandID);
                //--------------------------
				m_RedPoint [tipCount].gameObject.SetActive (RefreshRedPoint (item.Value.m_ShopType));
                m_ShopBrush_CSV = item.Value;
                tipCount++;
            }
        }
        for (int i = tipCount; i < m_shopBtn.Count; i++)
        {
            m_shopBtn[i].SetActive(false);
        }
    }
    //------------------------
    private void SelectTip(GameObject go)
    {
        // Re-enables every tab, then disables the chosen one so it shows as selected, and copies
        // its shop type, shop-brush row and refresh count into the current state. A go that
        // matches no tab only re-enables every tab.
        for (int i = 0; i < m_Tips.Count; i++)
        {
            UIButton m_Tip = m_Tips[i].m_Button.GetComponent<UIButton>();
            if (m_Tip != null)
            {
                m_Tip.isEnabled = true;
            }
            if (m_Tips[i].m_Button == go)
            {
                m_shopId = m_Tips[i].m_ShopInfo.m_ShopType;
                m_ShopBrush_CSV = m_Tips[i].m_ShopInfo;
                m_RefreshCount = m_Tips[i].m_TipRefreshCount;
                if (m_Tip != null)
                {
                    m_Tip.isEnabled = false;
                }
                m_uiShop.m_GameObject_ShopBanner.SetActive(true);
                // Shops 101 to 103 hide the banner and draw achievement cards locally. Unloaded
                // shops ask the server and draw when the reply arrives. Loaded shops draw from
                // SystemGlobal.ShopData and show the next refresh time.
                if (m_shopId == 101 || m_shopId == 102 || m_shopId == 103)// 101殊荣商店/102朱厌商店
                {
                    m_uiShop.m_GameObject_ShopBanner.SetActive(false);
                    ShowAchievementItems();
                }
                else if (!m_Tips[i].m_bGet)
                {
                    UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (byte)m_shopId);
                }
                else
                {
                    ShowTime();		// 显示刷新时间

                    ShopReceiveWrap.ShopItem[] items = SystemGlobal.ShopData[m_Tips[i].m_ShopInfo.m_ShopType].m_vecShopItem;
                    if (items.Length > 0)
                    {
                        RefreshShow(items);
                    }
                }
                // Selecting a tab re-arms its free refresh.
                m_Tips[i].m_bCouldRefresh = false;
                m_Tips[i].m_bFreeRefresh = true;
            }
        }
    }

    private void ShowAchievementItems()
    {
        // 商品整体位置复位
        m_uiShop.m_GoodsPanel.transform.localPosition = Vector3.zero;
        m_uiShop.m_GoodsPanel.GetComponent<UIPanel>().clipOffset = Vector3.zero;

        // Cleared together with the old cards, which are destroyed below.
        m_AchievementObj = null;

        // 删除所有商店商品
        for (int i = 0; i < m_shopItemCommon.Count; ++i)
        {
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);
        // 清除map
        m_BtnObj.Clear();
        // Shop 101 uses the smaller nonzero value of the historical and current rank, or 0 when
        // neither is positive. Example: history 15 and current 8 give 8, history 5 and current 8
        // give 5, and history 0 with current 8 gives 8. Shop 102 uses the larger of historical and
        // current progress.
        int tRecordNum = 0;
        if (m_shopId == 101)// 101 殊荣商店
        {
            if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank <= 0)
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > 0)
                {
                    tRecordNum = (int)UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
            else
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank <= 0 || UnitySystemConf.SystemData.m_usPVPHistoryMaxRank < UnitySystemConf.SystemData.m_PVPInfo.usRank)
                {
                    tRecordNum = (int)UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
                }
                else
                {
                    tRecordNum = (int)UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
        }
        else if (m_shopId == 102)// 102 朱厌商店
        {
            tRecordNum = (int)SystemGlobal.m_activity.m_HistoryMaxProgress; // 历史最佳战绩
            if(SystemGlobal.m_activity.m_HistoryMaxProgress < SystemGlobal.m_activity.m_NowProgress)
            {
                tRecordNum = (int)SystemGlobal.m_activity.m_NowProgress; // 当前战绩
            }
        }
        CData_Item_Element itemElement = null;
        float fPosX = m_uiShop.m_ShopItemBigPos.transform.localPosition.x;
        float fPosY = m_uiShop.m_ShopItemBigPos.transform.localPosition.y;
        //----------
        Dictionary<int, CData_ShopAchevement_Element> tdic_ShopAchevementCSV = CData_ShopAchevement.GetInstance().GetValue_ByType(m_ShopBrush_CSV.m_ShopAchievementType);
        // Counters that split the cards: unbought ones fill from the left and bought ones from the
        // right.
        int iCountAvailable = 0;
        int iCountBuy = 0;
        foreach (var item in tdic_ShopAchevementCSV.Values)
        {
            itemElement = null;
            //-------------------------
            GameObject tGameObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemBig, m_uiShop.m_GoodsPanel);
            if (null == tGameObj)
            {
                return;
            }
            UI_ShopItemBigUI item_1 = tGameObj.GetComponent<UI_ShopItemBigUI>();
            if (null == item_1)
            {
                return;
            }
            //--------------------------
            item_1.m_Label_DescTip.text = item.m_GoodsName;
            item_1.m_Label_Desc.text = item.m_UnlockDescribe;
            //------------------------------------------------------
            string tSprite = "";
            string tLbabel = "";
            int tMoneyNumber = 0;
            int tNeedMoney = 0;
            int tNeedMoneyNum = 0;
            int tNeedMoney_2 = 0;
            int tNeedMoneyNum_2 = 0;

            // Up to two price slots are filled in the order diamond, coin 1, coin 2, and a third
            // price is dropped. Example: diamond 100, coin 53 × 20 and coin 54 × 5 show only
            // diamond 100 and 53 × 20. With no price, neither price view is set here.
            if (item.m_NeedDiamond > 0)
            {
                tMoneyNumber += 1;
                tNeedMoney = (int)MoneyID.Money_ID_Diamond;
                tNeedMoneyNum = item.m_NeedDiamond;
            }
            if (item.m_NeedCoin1 > 0)
            {
                tMoneyNumber += 1;
                if (tMoneyNumber == 1)
                {
                    tNeedMoney = item.m_NeedCoin1;
                    tNeedMoneyNum = item.m_NeedCoinNum1;
                }
                else if (tMoneyNumber == 2)
                {
                    tNeedMoney_2 = item.m_NeedCoin1;
                    tNeedMoneyNum_2 = item.m_NeedCoinNum1;
                }
            }
            if (tMoneyNumber < 2 && item.m_NeedCoin2 > 0)
            {
                tMoneyNumber += 1;
                if (tMoneyNumber == 1)
                {
                    tNeedMoney = item.m_NeedCoin2;
                    tNeedMoneyNum = item.m_NeedCoinNum2;
                }
                else if (tMoneyNumber == 2)
                {
                    tNeedMoney_2 = item.m_NeedCoin2;
                    tNeedMoneyNum_2 = item.m_NeedCoinNum2;
                }
            }
            // One price uses the single-price view and two use the double one; icon and colour
            // come from ChangeMoneyIcon on each currency's item row.
            if (tMoneyNumber == 1)
            {
                item_1.m_Price.SetActive(false);
                item_1.m_PriceOne.SetActive(true);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID(tNeedMoney);
                ChangeMoneyIcon(itemElement.m_Icon, tNeedMoneyNum.ToString(), out tSprite, out tLbabel);
                item_1.m_Sprite_BuyOne.spriteName = tSprite;
                item_1.m_Label_BuyOne.text = tLbabel;
            }
            else if (tMoneyNumber == 2)
            {
                item_1.m_Price.SetActive(true);
                item_1.m_PriceOne.SetActive(false);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID(tNeedMoney);
                ChangeMoneyIcon(itemElement.m_Icon, tNeedMoneyNum.ToString(), out tSprite, out tLbabel);
                item_1.m_Sprite_Buy.spriteName = tSprite;
                item_1.m_Label_Buy.text = tLbabel;
                
                itemElement = CData_Item.GetInstance().GetValue_ByItemID(tNeedMoney_2);
                ChangeMoneyIcon(itemElement.m_Icon, tNeedMoneyNum_2.ToString(), out tSprite, out tLbabel);
                item_1.m_Sprite_Buy2.spriteName = tSprite;
                item_1.m_Label_Buy2.text = tLbabel;
            }
            //-------------
            GameObject retObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, item_1.m_ItemIconPos.gameObject);
            if (null == retObj)
            {
                return;
            }
            UIEquipPro equipPro = retObj.AddComponent<UIEquipPro>();
            if (null == equipPro)
            {
                return;
            }
            // A diamond reward takes precedence over m_RewardItem for the icon, the name and the
            // count.
            if (item.m_RewardDiamond > 0)
            {
                equipPro.SetItemPro((int)MoneyID.Money_ID_Diamond);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID((int)MoneyID.Money_ID_Diamond);

                if (itemElement != null)
                {
                    item_1.m_Label_ItemName.text = itemElement.m_ItemName + "x" + item.m_RewardDiamond.ToString();
                }
                item_1.m_Label_ItemNum.text = item.m_RewardDiamond.ToString();
            }
            else
            {
                equipPro.SetItemPro(item.m_RewardItem);
                itemElement = CData_Item.GetInstance().GetValue_ByItemID((int)item.m_RewardItem);
                if (itemElement != null)
                {
                    item_1.m_Label_ItemName.text = itemElement.m_ItemName + "x" + item.m_RewardItemNum.ToString();
                }
                item_1.m_Label_ItemNum.text = item.m_RewardItemNum.ToString();
            }

            //--------------------------
            bool bBoughtFlag = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)item.m_GoodsID);
                // The bought flag is bit m_GoodsID in the player's achievement byte array. Example
                // with 5 goods and 2 bought: unbought cards take columns 0, 1 and 2, and bought
                // cards take columns 4 and 3, in enumeration order.
                if (bBoughtFlag)
                {
                    iCountBuy++;
                    tGameObj.transform.localPosition = new Vector3(fPosX + m_BIGITEMXGAP * (tdic_ShopAchevementCSV.Count - iCountBuy), fPosY, 0);
                    item_1.m_Sprite_SellOut.gameObject.SetActive(true);
                }
                else
                {
                    iCountAvailable++;
                    tGameObj.transform.localPosition = new Vector3(fPosX + m_BIGITEMXGAP * (iCountAvailable - 1), fPosY, 0);
                    item_1.m_Sprite_SellOut.gameObject.SetActive(false);
                }
            //-------------
            if (m_shopId == 101)// 101 殊荣商店
            {
                if (tRecordNum > 0 && tRecordNum <= item.m_Value)
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(false);// 条件满足
                    if (false == bBoughtFlag)
                    {
                        UIEventListener.Get(item_1.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(true);;
                }
            }
            else if (m_shopId == 102)// 102 朱厌商店
            {
                if (tRecordNum >= item.m_Value)
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(false);// 条件满足
                    if (false == bBoughtFlag)
                    {
                        UIEventListener.Get(item_1.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }
            else if (m_shopId == 103)
            {
                if (UnitySystemConf.SystemData.m_HunterLv >= item.m_Value)
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(false);// 条件满足
                    if (false == bBoughtFlag)
                    {
                        UIEventListener.Get(item_1.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    item_1.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }
          
            tGameObj.SetActive(true);
            // Here the button map holds the goods ID, not a card index;
            // OnAchievementShopItemClicked passes it on as the index.
            m_BtnObj.Add(item_1.m_Button_choose, item.m_GoodsID);
            m_shopItemCommon.Add(tGameObj);
        }
    }
    //-----------------
    void OnAchievementShopItemClicked(GameObject go)
    {
        // Opens the achievement item view for the goods ID and remembers the card root, the
        // button's grandparent, for the purchase reply.
        if (m_BtnObj.ContainsKey(go))
        {
            UIAchievementItemInfo.AchievementItemData tData = new UIAchievementItemInfo.AchievementItemData();
            tData.index = m_BtnObj[go];
            tData.shopId = m_shopId;

            Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTITEMINFO, tData, true, eUIPrioType.Prio_Default);

            if (go.transform.parent != null)
            {
                Transform tParent = (Transform)go.transform.parent;
                if ((Transform)tParent.parent != null)
                {
                    m_AchievementObj = ((Transform)tParent.parent).gameObject;
                }
            }
        }
    }

    //--------------------------
    void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
    {

        // Same icon and colour mapping as the regular cards, without the sprite sizes; an unknown
        // icon name becomes the sprite, with plain text.
        switch (tName)
        {
            case "item50":
                tSprite = "item_diamond";
                tLbabel = "[FF00FF]" + tMoney + "[-]";
                break;
            case "item51":
                tSprite = "item_gold";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item53":
                tSprite = "item_pvpcurrency";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item54":
                tSprite = "item_springcurrency";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item55":
                tSprite = "item_coin_55";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item56":
                tSprite = "item_coin_56";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item58":
                tSprite = "item_coin_58";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }
    //--------------------------
    public void SetArenaGold()
    {
        // Formats the balance with group separators through Decimal's n0 format, for example
        // 1234567 as 1,234,567 under an English culture, then replays the label's scale tween if
        // it has one. Does nothing before Create.
        if (m_uiShop == null)
        {
            return;
        }
        m_uiShop.m_Label_pvpcurrencyNum.text = Decimal.Parse(UnitySystemConf.SystemData.m_uiArenaGold.ToString()).ToString("n0");
        TweenScale _tweenScale = m_uiShop.m_Label_pvpcurrencyNum.GetComponent<TweenScale>();
        if (_tweenScale != null)
        {
            _tweenScale.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Same steps as SetArenaGold, for another balance and label.
    /// </summary>
    public void SetSadeGold()
    {
        if (m_uiShop == null)
        {
            return;
        }
        m_uiShop.m_Label_SHNum.text = Decimal.Parse(UnitySystemConf.SystemData.m_uiCursadeGold.ToString()).ToString("n0");
        TweenScale _tweenScale = m_uiShop.m_Label_SHNum.GetComponent<TweenScale>();
        if (_tweenScale != null)
        {
            _tweenScale.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Same steps as SetArenaGold, for another balance and label.
    /// </summary>
    public void SetBadgeGold()
    {
        if (m_uiShop == null)
        {
            return;
        }
        m_uiShop.m_Label_BgNum.text = Decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
        TweenScale _tweenScale = m_uiShop.m_Label_BgNum.GetComponent<TweenScale>();
        if (_tweenScale != null)
        {
            _tweenScale.GetComponent<TweenScale>().PlayForward();
        }
    }

    //---------------------------------
    /// <summary>
    /// 商店红点提示  殊荣商店、朱厌商店
    /// </summary>
    /// <param name="tShopID"></param>
    ///
	public static bool RefreshRedPoint(int tShopID)
    {
        // Static check used for tab red points and by RedPointShow: true when some unbought item
        // in the shop's achievement table is unlocked and affordable. Only shops 101, 102 and 103
        // are checked; any other ID returns false.
        bool tRedPointShow = false;

        // The record value follows the same rank and progress rules as ShowAchievementItems; shop
        // 103 checks hunter level instead.
        int tRecordNum = 0;
        if (tShopID == 101)			// 101 殊荣商店
        {
            if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank <= 0)
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > 0)
                {
                    tRecordNum = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
            else
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank <= 0 || UnitySystemConf.SystemData.m_usPVPHistoryMaxRank < UnitySystemConf.SystemData.m_PVPInfo.usRank)
                {
                    tRecordNum = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
                }
                else
                {
                    tRecordNum = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
        }
        else if (tShopID == 102)	// 102 朱厌商店
        {
            tRecordNum = SystemGlobal.m_activity.m_HistoryMaxProgress; // 历史最佳战绩
            if (SystemGlobal.m_activity.m_HistoryMaxProgress < SystemGlobal.m_activity.m_NowProgress)
            {
                tRecordNum = SystemGlobal.m_activity.m_NowProgress; // 当前战绩
            }
        }
		else if (tShopID == 103)
		{
			
		}
		else 
		{
			return tRedPointShow;
		}

        // Without a shop-brush row for the ID, the result stays false.
        CData_ShopBrush_Element elementShop = CData_ShopBrush.GetInstance().GetValue_ByShopType(tShopID);
        if (null != elementShop)
        {
            Dictionary<int, CData_ShopAchevement_Element> tdic_ShopAchevementCSV = CData_ShopAchevement.GetInstance().GetValue_ByType(elementShop.m_ShopAchievementType);
            //--------------------
            foreach (var item in tdic_ShopAchevementCSV.Values)
            {
                bool bBoughtFlag = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)item.m_GoodsID);

                if (false == bBoughtFlag)
                {
                    if (tShopID == 101)// 101 殊荣商店
                    {
                        if (tRecordNum > 0 && tRecordNum <= item.m_Value)
                        {						
							// Affordable means diamonds cover m_NeedDiamond and every nonzero coin
							// requirement is currency 53, 54 or 56 with enough balance; any other
							// coin ID counts as unaffordable. The first affordable, unlocked item
							// ends the search.
							if (UnitySystemConf.SystemData.m_uiDamond < item.m_NeedDiamond 
							    || (item.m_NeedCoin1 != 0 
							&& !(item.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum1 
							    ||item.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= item.m_NeedCoinNum1 
							    ||item.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum1
								))
								|| (item.m_NeedCoin2 != 0 
							    && !(item.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum2 
							    ||item.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= item.m_NeedCoinNum2
							    ||item.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum2
								)))
							{}
							else
							{
								tRedPointShow = true;
                            	break;
							}
                        }
                    }
					else if (tShopID == 102)// 102 朱厌商店
					{
						if (tRecordNum >= item.m_Value)
						{
							if(UnitySystemConf.SystemData.m_uiDamond < item.m_NeedDiamond ||
							   ((item.m_NeedCoin1 != 0 && 
							!(item.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum1 || 
							 item.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= item.m_NeedCoinNum1 ||
							 item.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum1
							 ))  ||  (item.m_NeedCoin2 != 0 && 
							!(item.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum2 || 
							 item.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= item.m_NeedCoinNum2 ||
							 item.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum2
							 ))
							   ))
							{

							}
							else
							{
								tRedPointShow = true;
							    break;
							}
						}
					}
					else if(tShopID == 103)
					{
							// Shop 103 writes the same affordability test in positive form and
							// also needs the hunter level to reach m_Value.
							if( UnitySystemConf.SystemData.m_HunterLv >= item.m_Value
							    &&	UnitySystemConf.SystemData.m_uiDamond >= item.m_NeedDiamond
							    &&(item.m_NeedCoin1 == 0 ||
								(item.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum1) ||
								(item.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold>= item.m_NeedCoinNum1) ||
								(item.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum1))
							    && (item.m_NeedCoin2 == 0 ||
							(item.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= item.m_NeedCoinNum2) ||
							(item.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold>= item.m_NeedCoinNum2) ||
							(item.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= item.m_NeedCoinNum2))
							    
							    )
							{
								tRedPointShow = true;
								break;
							}
					}
                }
            }
        }
        //--------------------
        return tRedPointShow;
    }

	/// <summary>
	/// 整个模块的led是否显示。  显示则返回真
	/// </summary>
	/// <param name="tSource"></param>
	/// <returns></returns>
	public static bool RedPointShow(ShopSource tSource)
	{
		// True if any shop of the given entrance has an achievement red point or is flagged by
		// StaticMethod.ShopRefFlag; stops at the first hit.
		bool tRedPointShow = false;
		
		Dictionary<int, CData_ShopBrush_Element> shopBrushes = CData_ShopBrush.GetInstance().GetAll();
		foreach (var item in shopBrushes) 
		{
			if(item.Value.m_ShopEntrance == (int)tSource)
			{
				if(RefreshRedPoint(item.Value.m_ShopType)== true)
				{
					tRedPointShow = true;
					break;
				}
				else if(StaticMethod.ShopRefFlag(item.Value.m_ShopType))
				{
					tRedPointShow = true;
					break;
				}						
			}
		}
		//--------------------
		return tRedPointShow;
	}

    //--------------------
    public void GetNeedItemID()
    {
        // Rebuilds m_needItem. For each hero in the hero table that the player owns, and then for
        // the main hero, it looks up the equipment set for the hero's current stage and adds every
        // slot item CheckHeroItem accepts, together with its compose materials. The main hero must
        // be in m_heroInfos, because its entry is indexed directly.
        m_needItem.Clear();
        foreach (var item in CData_HeroAdd.GetInstance().GetAll().Values)
        {
            if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item.m_ID))
            {
                CData_HeroEquip_Element itemEquip = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(item.m_ID, UnitySystemConf.SystemData.m_heroInfos[item.m_ID].m_heroStage);

                if (itemEquip == null)
                    continue;

                // Equipment slots 1 to 5 are checked against equip bits 0 to 4.
                if (CheckHeroItem(itemEquip.m_EquipID1, item.m_ID, 0))
                {
                    AddItemsByID(itemEquip.m_EquipID1);
                }
                if (CheckHeroItem(itemEquip.m_EquipID2, item.m_ID, 1))
                {
                    AddItemsByID(itemEquip.m_EquipID2);
                }
                if (CheckHeroItem(itemEquip.m_EquipID3, item.m_ID, 2))
                {
                    AddItemsByID(itemEquip.m_EquipID3);
                }
                if (CheckHeroItem(itemEquip.m_EquipID4, item.m_ID, 3))
                {
                    AddItemsByID(itemEquip.m_EquipID4);
                }
                if (CheckHeroItem(itemEquip.m_EquipID5, item.m_ID, 4))
                {
                    AddItemsByID(itemEquip.m_EquipID5);
                }
            }
        }

        CData_HeroEquip_Element equip = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(Data_HeroProperty.MainHeroID, UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroStage);
        if (equip == null)
            return;

        if (CheckHeroItem(equip.m_EquipID1, Data_HeroProperty.MainHeroID, 0))
        {
            AddItemsByID(equip.m_EquipID1);
        }
        if (CheckHeroItem(equip.m_EquipID2, Data_HeroProperty.MainHeroID, 1))
        {
            AddItemsByID(equip.m_EquipID2);
        }
        if (CheckHeroItem(equip.m_EquipID3, Data_HeroProperty.MainHeroID, 2))
        {
            AddItemsByID(equip.m_EquipID3);
        }
        if (CheckHeroItem(equip.m_EquipID4, Data_HeroProperty.MainHeroID, 3))
        {
            AddItemsByID(equip.m_EquipID4);
        }
        if (CheckHeroItem(equip.m_EquipID5, Data_HeroProperty.MainHeroID, 4))
        {
            AddItemsByID(equip.m_EquipID5);
        }
    }
    //-------------------
    public bool CheckHeroItem(int itemID, int heroID, int index)
    {
        // Accepts the item when the slot's bit in the hero's equip mask is clear, the item row
        // exists and carries the same ID, and its level does not exceed the hero's level. Example:
        // a mask of 0b00101 marks slots 0 and 2 as equipped, so only slots 1, 3 and 4 can pass.
        // The hero must be in m_heroInfos once the row matches.
        bool back = false;
        bool equiped = false;

        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))
        {
            equiped = CTools.Instance().GetBitFlag_UInt32((uint)UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroEquips, index);
        }

        CData_Item_Element csv_item = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (csv_item != null && csv_item.m_ItemID == itemID && csv_item.m_ItemLevel <= UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroLevel && equiped == false)
        {
            back = true;
        }
        return back;
    }

    public void AddItemsByID(int itemID)
    {
        // Records the item with its current bag count, or 0, the first time it is seen, then
        // recurses into every material of its compose recipe when a recipe row with the same ID
        // exists. The materials of an item recorded earlier are walked again.
        if (!m_needItem.ContainsKey(itemID))
        {
            int bagNum = 0;
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(itemID))
            {
                bagNum = UnitySystemConf.SystemData.m_BagData[itemID];
            }
            m_needItem.Add(itemID, bagNum);
        }

        CData_Compose_Element items = CData_Compose.GetInstance().GetValue_ByID(itemID);

        if (items == null)
        {
            return;
        }

        if (items.m_ID != itemID)
            return;

        for (int i = 0; i < items.m_MaterialEquipID.Length; ++i)
        {
            int item = items.m_MaterialEquipID[i];
            AddItemsByID(item);
        }
    }
}
