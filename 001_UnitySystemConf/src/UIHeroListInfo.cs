/*
 * Drives one hero entry in the hero list. ShowView loads the hero's table rows and fills the card
 * in one of two ways: as an owned hero, with level, quality frame, stage stars, power and five
 * equipment slots, or as a locked hero, with a darkened portrait and soul-stone progress toward
 * calling it. Initialization must run first, because it binds m_UIInfo and builds the five-element
 * slot arrays that every display method indexes. The Get* methods cache table rows in fields that
 * the Show* methods then read, so they must be called first. Each refresh also recomputes
 * m_curGist, the sort key that UIheroList compares to decide whether to re-order.
 */
using UnityEngine;

/// <summary>
/// 展示脚本
/// </summary>
public class UIHeroListInfo : MonoBehaviour
{
    public UI_HerolistInfoUI m_UIInfo;
    //装备
    public GameObject[] m_equip;
    public UISprite[] m_equipAdd;
    public UISprite[] m_equipAddOn;
    public UISprite[] m_equipIcon;
    public UISprite[] m_equipQuality;

    public GameObject m_effect_card;

    public int m_heroID = -1;
    /// <summary>
    /// Sort key for this entry, produced by GetLvQuaSta and read by UIheroList through
    /// m_ArrangeOrder.
    /// </summary>
    public ulong m_curGist;
    private UnitySystemConf.SystemData.HeroKeyInfo m_HeroKeyInfo;
    /// <summary>
    /// A value of -1 means no soul-stone count has been loaded yet. ShowSoulStone fills both this
    /// and the needed count, and GetCurInfo resets both for owned heroes.
    /// </summary>
    private int m_int_SoulNum = -1;
    private int m_int_needSoulNum = -1;

    /// <summary>
    /// One row per equipment slot, in the same order as the EquipID1..5 columns of the hero's equip
    /// row.
    /// </summary>
    private CData_Item_Element[] m_ItemInfo_CSV = new CData_Item_Element[5];
    private CData_HeroAdd_Element m_HeroAdd_CSV = new CData_HeroAdd_Element();
    private CData_Hero_Element m_HeroBasePro;
    private CData_HeroEquip_Element m_HeroEquipInfo_CSV;

    public int m_stancePose;
    public int m_showPos;
    public Vector3 m_modelRotation = Vector3.zero;
    public bool m_Refresh_Lv = false;
    public bool m_Refresh_Quality = false;
    public bool m_Refresh_HeroEquip = false;
    public bool m_Refresh_WearEquip = false;

    //最高品质颜色在哪个档位
    private int nMaxQualityLv = 6;

    private GameObject HeroMusicObj;


    void GetHeroInfo()
    {
        // Must run before ShowHead, ShowNoneHero and ShowHeroAbility, which all read
        // m_HeroBasePro.
        m_HeroBasePro = CData_Hero.GetInstance().GetValue_ByID(m_heroID);
        m_stancePose = m_HeroBasePro.m_Pose;
    }
    void GetHeroEquipInfo()
    {
        // The equip set depends on the hero's current stage, so m_HeroKeyInfo must already be set
        // by GetCurInfo.
        m_HeroEquipInfo_CSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(m_heroID, m_HeroKeyInfo.m_heroStage);
    }
    void GetEquipInfo()
    {
        int[] ItemIDList = new int[5] { m_HeroEquipInfo_CSV.m_EquipID1, m_HeroEquipInfo_CSV.m_EquipID2, m_HeroEquipInfo_CSV.m_EquipID3, m_HeroEquipInfo_CSV.m_EquipID4, m_HeroEquipInfo_CSV.m_EquipID5 };
        for (int i = 0; i < m_ItemInfo_CSV.Length; i++)
        {
            m_ItemInfo_CSV[i] = CData_Item.GetInstance().GetValue_ByItemID(ItemIDList[i]);
        }
    }
    void GetHeroAddInfo()
    {
        m_HeroAdd_CSV = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroID);
    }
    /// <summary>
    /// 得到排序相关等级
    /// </summary>
    public ulong GetLvQuaSta()
    {
        // For owned heroes with property data, the stored list sort value is used. Otherwise the
        // hero id is offset by the soul-stone fraction scaled to 10000. For example, hero 12
        // holding 30 of 60 stones gives 12 + 0.5 × 10000 = 5012.
        ulong curGist = (ulong)m_heroID;

        if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroID))
        {
            curGist = Data_HeroProperty.GetData().m_Data[m_heroID].m_ListSort;
        }
        else
        {
            curGist += (ulong)((float)m_int_SoulNum / (float)m_int_needSoulNum * 10000);
        }
        return curGist;
    }
    void GetCurInfo()
    {
        m_HeroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[m_heroID];
        

        m_UIInfo.m_Sprite_lvbg.enabled = true;
        // Owned heroes do not use soul-stone counts, so the counts are cleared before the sort key
        // is recomputed.
        m_int_SoulNum = -1;
        m_int_needSoulNum = -1;
        m_curGist = GetLvQuaSta();
    }
    public void RefreshCurInfo()
    {
        // Unlike GetCurInfo, this leaves the level background and soul-stone counts untouched and
        // only reloads the key data and the sort key.
        m_HeroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[m_heroID];
       
        m_curGist = GetLvQuaSta();
    }
    /// <summary>
    /// 展示默认英雄
    /// </summary>
    public void ShowView(int id)
    {
         // Hidden first. For a locked hero, ShowSoulStone turns it back on only when enough stones
         // are held.
         m_UIInfo.m_GameObject_GetHero.SetActive(false);
        m_heroID = id;
        GetHeroInfo();
        ShowHead();
        RefreshRedPoint();
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {//已有英雄
            m_UIInfo.m_SoulStone.SetActive(false);
            m_UIInfo.m_EquipIcon.SetActive(true);
            m_UIInfo.m_GameObject_HeroPower.SetActive(true);
            // Safe to call before GetCurInfo because it reads only m_HeroBasePro, which
            // GetHeroInfo has already set.
            ShowHeroAbility();

            ShowHeadIcon();
            // Order matters here: GetCurInfo sets the stage, which GetHeroEquipInfo uses to pick
            // the equip row, whose item IDs GetEquipInfo resolves for ShowEquips.
            GetCurInfo();
            GetHeroEquipInfo();
            GetEquipInfo();

            ShowHeroLv();
            ShowHeroQua();
            ShowHeroEquipLv();
            ShowEquips();
        }
        else
        {//无英雄
            m_UIInfo.m_SoulStone.SetActive(true);
            // The click is cleared here, and ShowSoulStone then assigns either the call-hero
            // handler or the soul-stone frame handler.
            UIEventListener.Get(this.gameObject).onClick = null;
            m_UIInfo.m_EquipIcon.SetActive(false);
            m_UIInfo.m_GameObject_HeroPower.SetActive(false);
            ShowNoneHero();
            GetHeroAddInfo();
            ShowSoulStone();
            // Computed after ShowSoulStone so that the soul-stone fraction in the key uses the
            // freshly read counts.
            m_curGist = GetLvQuaSta();
        }
    }
    /// <summary>
    /// Assumes ShowView has already run for this id, since m_HeroBasePro is not reloaded here.
    /// </summary>
    public void RefreshView()
    {
        RefreshRedPoint();
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {//已有英雄
            m_UIInfo.m_SoulStone.SetActive(false);
            m_UIInfo.m_EquipIcon.SetActive(true);
            // The power object being inactive means this entry was last drawn as a locked hero.
            // This branch therefore restores the detail click once the hero becomes owned.
            if (!m_UIInfo.m_GameObject_HeroPower.activeSelf)
            {
                m_UIInfo.m_GameObject_HeroPower.SetActive(true);
                UIEventListener.Get(this.gameObject).onClick = this.OpenHeroInfo;
            }

            // Position 0 has no predecessor. Otherwise, if this entry now outranks the one shown
            // before it, the list is no longer in non-increasing key order and is flagged for
            // re-arrangement. This check uses the previous key, before GetCurInfo recomputes it.
            if (m_showPos != 0 && !UIheroList.Instance.m_needRealign && m_curGist > UIheroList.Instance.m_ArrangeOrder[m_showPos - 1].m_curGist)
            {
                UIheroList.Instance.m_needRealign = true;
            }
            GetCurInfo();
            GetHeroEquipInfo();
            GetEquipInfo();
            ShowHeroEquipLv();
            ShowHeroLv(); 
            ShowHeroQua();
            ShowEquips();
            ShowHeadIcon();
            ShowHeroAbility();
        }
        else
        {//无英雄
            m_UIInfo.m_SoulStone.SetActive(true);
            UIEventListener.Get(this.gameObject).onClick = null;
            m_UIInfo.m_EquipIcon.SetActive(false);
            GetHeroAddInfo();
            ShowSoulStone();
            // Recomputed before the order check, unlike the owned branch, so the comparison uses
            // the current stone count.
            m_curGist = GetLvQuaSta();
            if (m_showPos != 0 && !UIheroList.Instance.m_needRealign && m_curGist > UIheroList.Instance.m_ArrangeOrder[m_showPos - 1].m_curGist)
            {
                UIheroList.Instance.m_needRealign = true;
            }
            m_UIInfo.m_GameObject_HeroPower.SetActive(false);

            ShowNoneHero();
        }
      
    }
    /// <summary>
    /// 基础信息展示
    /// </summary>
    void ShowHead()
    {
        m_UIInfo.m_Hero_HeadIcon.spriteName = m_HeroBasePro.m_HeadPic;

        m_UIInfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + m_HeroBasePro.m_StarHeroLogo;
        // The main hero has no star logo and shows the player's name instead of the table name.
        m_UIInfo.m_Sprite_HeroRate.gameObject.SetActive(!(Data_HeroProperty.MainHeroID == m_heroID));
        string showName = m_HeroBasePro.m_Name;
        if (Data_HeroProperty.MainHeroID == m_heroID)
        {
            showName = UnitySystemConf.SystemData.m_strName;
        }
        m_UIInfo.m_Label_HeroName.text = showName;


        // Dark-camp heroes use the dark logo set. Every other camp uses the light set.
        string sprName = (eCamp.CAMP_DARK != m_HeroBasePro.m_CampType) ? "herologolight_" + m_HeroBasePro.m_HeroSing : "herologodark_" + m_HeroBasePro.m_HeroSing;
        m_UIInfo.m_Sprite_HeroSing.spriteName = sprName;
        m_UIInfo.m_Sprite_Nation.spriteName = "Nation00" + m_HeroBasePro.m_Nation;
    }
    /// <summary>
    /// 刷新主角头像
    /// </summary>
    public void RefreshMainHeroIcon()
    {
        UI_CityMainLogic _UiCityMain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        // Copies both the atlas and the sprite from the city main panel's avatar, because the
        // sprite name alone may not exist in the current atlas.
        m_UIInfo.m_Hero_HeadIcon.atlas = _UiCityMain.m_UIinfo.m_Head_Avatar.atlas;
        m_UIInfo.m_Hero_HeadIcon.spriteName = _UiCityMain.m_UIinfo.m_Head_Avatar.spriteName;
    }
    void ShowHeadIcon()
    {
        m_UIInfo.m_Hero_HeadIcon.color = Color.white;
    }
    void ShowNoneHero()
    {

        // Tinting black renders the portrait as a silhouette for heroes not yet owned.
        m_UIInfo.m_Hero_HeadIcon.color = Color.black;
        m_UIInfo.m_Hero_HeadIcon.spriteName = m_HeroBasePro.m_HeadPic;
        m_UIInfo.m_Label_lv.text = "";
        m_UIInfo.m_Sprite_lvbg.enabled = false;
        m_UIInfo.m_Sprite_quality.spriteName = "role_kuang_0";
        m_UIInfo.m_Sprite_StarLv.spriteName = "";
        m_UIInfo.m_Label_HeroPower.text = "";
    }
    /// <summary>
    /// 显示英雄战力
    /// </summary>
    void ShowHeroAbility()
    {
        m_UIInfo.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[m_HeroBasePro.m_ID].GetFinalAbility().ToString();
    }
    void ShowHeroLv()
    {
        m_UIInfo.m_Label_lv.text = m_HeroKeyInfo.m_heroLevel.ToString();
        m_UIInfo.m_Sprite_bg2.gameObject.SetActive(m_HeroBasePro.m_ID == Data_HeroProperty.MainHeroID);
    }
    void ShowHeroQua()
    {
        string tempColor = StaticMethod.QualityColor(m_HeroKeyInfo.m_heroQuality);
        string showName = m_HeroBasePro.m_Name;
        if (Data_HeroProperty.MainHeroID == m_heroID)
        {
            showName = UnitySystemConf.SystemData.m_strName;
        }

        UILabel m_Label_HeroName = m_UIInfo.m_Label_HeroName.GetComponent<UILabel>();
        if (m_Label_HeroName != null)
        {
            // At the top colour tier, the name gets a purple-to-orange gradient and plain text.
            // Lower tiers use a white gradient, and the colour comes from the inline tag prefix,
            // which "[-]" closes.
            if (nMaxQualityLv == StaticMethod.GetQualityColor(m_HeroKeyInfo.m_heroQuality))
            {
                m_Label_HeroName.gradientTop = new Color(0.9882353f, 0.2352941f, 1);
                m_Label_HeroName.gradientBottom = new Color(1, 0.4352941f, 0);
                m_Label_HeroName.text = showName;
            }
            else
            {
                m_Label_HeroName.gradientTop = new Color(1, 1, 1);
                m_Label_HeroName.gradientBottom = new Color(1, 1, 1);
                m_Label_HeroName.text = tempColor + showName + "[-]";
            }
        }

        m_UIInfo.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(m_HeroKeyInfo.m_heroQuality);
    }

    /// <summary>
    /// 设置界面上英雄镶边品质图片
    /// </summary>
    /// <param name="target">控件</param>
    /// <param name="quaLv">品质等级</param>
    public static void SetHeroQualityPic(UISprite target, int quaLv)
    {
        // Maps quality level to a frame index. 10 gives 0, 45 gives 5, and anything else gives
        // integer tenths, so 32 gives 3. Without the first case, 10 would give 1.
        int resIndex = 0;
        if (quaLv == 10) resIndex = 0;
        else if (quaLv == 45) resIndex = 5;
        else resIndex = quaLv / 10;
        target.spriteName = "role_kuang_" + resIndex;
    }
    void ShowHeroEquipLv()
    {
        // Stages count from 1 while the star sprites count from 0, so stage 3 shows
        // "battleUI_star_2".
        m_UIInfo.m_Sprite_StarLv.spriteName = "battleUI_star_" + (m_HeroKeyInfo.m_heroStage - 1);
    }
    void ShowSoulStone()
    {
        // A missing table row leaves the label, bar and click handler as they were, and leaves the
        // counts at their previous values.
        if (m_HeroAdd_CSV.GetError())
        {
            return;
        }
        int sthItemID = m_HeroAdd_CSV.m_CostItemID1;
        int sthItemNum = m_HeroAdd_CSV.m_CostItemNum1;
        m_int_needSoulNum = sthItemNum;
        if (0 == m_int_needSoulNum)
        {
            // A cost of 0 is stored as 1 only for the sort-key division. The label still shows the
            // raw cost, for example "5/0".
            m_int_needSoulNum = 1;
        }
        int sthBagItemNum = StaticMethod.GetItemNumInBag(sthItemID);
        m_int_SoulNum = sthBagItemNum;
        m_UIInfo.m_Label_SoulStoneNum.text = sthBagItemNum + "/" + sthItemNum;
        if (sthItemNum == 0)
        {
            m_UIInfo.m_Progress_Bar.value = 1;
        }
        else
        {
            // For example, 40 stones against a cost of 80 gives a bar at 0.5 and leaves the click
            // opening the soul-stone frame.
            m_UIInfo.m_Progress_Bar.value = (float)sthBagItemNum / (float)sthItemNum;
        }
        // Having at least the cost makes the click send the call-hero request and shows the
        // get-hero marker.
        if (sthBagItemNum >= sthItemNum)
        {
            UIEventListener.Get(this.gameObject).onClick = this.CallHero_SendMsg;
        }
        else
        {
            UIEventListener.Get(this.gameObject).onClick = this.OpenHeroInt;
        }
        m_UIInfo.m_GameObject_GetHero.SetActive(sthBagItemNum >= sthItemNum);
    }
    void OpenHeroInt(GameObject go)
    {
        // The same guard is used by every click target here: if this check fails, a tip is shown
        // and the frame is not opened.
        if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(m_heroID))
        {
            MisaVia.LittlePackage.CheckTipLitPatch(true);
            return;
        }
        CHerolistInt.ShowArg temp = new CHerolistInt.ShowArg()
        { m_heroId = m_heroID, m_openFrom = CHerolistInt.OpenFrom.HeroList };
        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, temp);
    }
    /// <summary>
    /// 刷新魂石信息
    /// </summary>
    public void RefreshSoulStone()
    {
        ShowSoulStone();
        m_curGist = GetLvQuaSta();
    }
    /// <summary>
    /// 展示已穿和未穿装备的图标
    /// </summary>
    void ShowEquips()
    {
        // Bitmask of worn slots, with the low bit for slot 0. For example, 5 (binary 101) marks
        // slots 0 and 2 as worn and slots 1, 3 and 4 as empty.
        int heroEquip = m_HeroKeyInfo.m_heroEquips;
        for (int i = 0; i < m_equip.Length; i++)
        {
            if (heroEquip % 2 == 1)
            {
                m_equipAdd[i].gameObject.SetActive(false);
                m_equipIcon[i].gameObject.SetActive(true);
                m_equipAddOn[i].gameObject.SetActive(false);
                ShowEquip(i);
            }
            else
            {
                m_equipAdd[i].gameObject.SetActive(true);
                m_equipIcon[i].gameObject.SetActive(false);
                m_equipAddOn[i].gameObject.SetActive(true);
                ShowCanWear(i);
            }
            heroEquip = heroEquip / 2;
        }
    }
    void RefreshRedPoint()
    {
        bool beRed = false;
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroID))
        {
            beRed = StaticMethod.BeRedHero(m_heroID);
        }
        else
        {
            beRed = StaticMethod.BeRedCallHero(m_heroID);
        }
        // The red point is toggled only when its state changes.
        if (m_UIInfo.m_Sprite_RedPoint.gameObject.activeSelf != beRed)
        {
            m_UIInfo.m_Sprite_RedPoint.gameObject.SetActive(beRed);
        }
    }
    /// <summary>
    /// 展示已穿装备
    /// </summary>
    void ShowEquip(int index)
    {
        // If the item's atlas is not registered, the icon keeps its current atlas and only the
        // sprite name changes.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(m_ItemInfo_CSV[index].m_atlas))
        {
            m_equipIcon[index].atlas = Mgr.UI.CommAtlas.m_IconAtlas[m_ItemInfo_CSV[index].m_atlas];
        }
        m_equipIcon[index].spriteName = m_ItemInfo_CSV[index].m_Icon;
        m_equipQuality[index].spriteName = "iconquality_" + m_ItemInfo_CSV[index].m_Quality;
        m_equipQuality[index].gameObject.SetActive(true);
    }
    /// <summary>
    /// 未穿装备是否可穿戴
    /// </summary>
    bool ShowCanWear(int index)
    {
        bool canWear = false;
        int itemID = m_ItemInfo_CSV[index].m_ItemID;
        bool inBag = UnitySystemConf.SystemData.m_BagData.ContainsKey(itemID);
        bool canCompose = UIItemCompound.ShowCanCompose(itemID, UnitySystemConf.SystemData.m_BagData);
        // An item qualifies when it is in the bag or can be composed from the bag, and its
        // required level does not exceed the hero level. That case is tinted green, and any other
        // case is tinted orange.
        bool levelEnough = m_ItemInfo_CSV[index].m_ItemLevel <= m_HeroKeyInfo.m_heroLevel;
        Color addOnColor = Color.white;
        if ((canCompose || inBag) && levelEnough)
        {
            addOnColor = new Color(0.54901963f, 0.98039216f, 0.39215687f);
            canWear = true;
        }
        else
        {
            addOnColor = new Color(1, 0.7411765f, 0.3529412f);
        }
        m_equipAddOn[index].color = addOnColor;
        // The add-on marker appears only when the level requirement is met, whatever the tint.
        m_equipAddOn[index].gameObject.SetActive(levelEnough);
        return canWear;
    }
    void OpenHeroInfo(GameObject go)
    {
        ShowHeroInfo(go);
    }
    public void ShowHeroInfo(GameObject tempGo)
    {
        if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(m_heroID))
        {
            MisaVia.LittlePackage.CheckTipLitPatch(true);
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFO, m_heroID);
        // A sound object still playing from an earlier open is destroyed first, so only the latest
        // hero's UI sound plays.
        if (HeroMusicObj)
        {
            MusicPlayer.DestoryMusic(HeroMusicObj);
            HeroMusicObj = null;
        }
        if (HeroMusicObj == null)
        {
            CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(m_heroID);
            if (!heroElement.GetError())
            {
                HeroMusicObj = MusicPlayer.StartPlayMusic(StaticMethod.AdjustSoundResName(heroElement.m_HeroUISound), false, 1f, true);
            }
        }
    }
    /// <summary>
    /// 请求召唤英雄
    /// </summary>
    public void CallHero_SendMsg(GameObject go)
    {
        if (!MisaVia.LittlePackage.isArtHeroUnitNameValidate(m_heroID))
        {
            MisaVia.LittlePackage.CheckTipLitPatch(true);
            return;
        }
        C2SMsgCallHero_Req msg = new C2SMsgCallHero_Req();
        // The server request carries the id as a single byte.
        msg.m_ucHeroID = (byte)m_heroID;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_CALLHERO, args);
    }
    public void AddHero_ReceiveEvent(S2CMsgAddHero_Ret temp_msg)
    {
        // Restores the detail click, since ShowSoulStone had pointed it at calling the hero.
        UIEventListener.Get(this.gameObject).onClick = this.OpenHeroInfo;
        // Runs with the id this entry already held, before ShowView replaces it with the id from
        // the message.
        RefreshCurInfo();
        ShowView(temp_msg.m_ucHeroID);
        // Runs last so the whole list re-sorts using this entry's updated sort key.
        UIheroList.Instance.RefreshList();
    }
    public void Initialization()
    {
        m_UIInfo = this.gameObject.GetComponent<UI_HerolistInfoUI>();
        // Fixes five slots in a consistent index order across all five arrays. This matches the
        // five cached item rows that ShowEquips indexes through m_equip.Length.
        m_equip = new GameObject[] { m_UIInfo.m_EquipIcon0, m_UIInfo.m_EquipIcon1, m_UIInfo.m_EquipIcon2, m_UIInfo.m_EquipIcon3, m_UIInfo.m_EquipIcon4 };
        m_equipAdd = new UISprite[] { m_UIInfo.m_Sprite_add0, m_UIInfo.m_Sprite_add1, m_UIInfo.m_Sprite_add2, m_UIInfo.m_Sprite_add3, m_UIInfo.m_Sprite_add4 };
        m_equipAddOn = new UISprite[] { m_UIInfo.m_Sprite_addOn0, m_UIInfo.m_Sprite_addOn1, m_UIInfo.m_Sprite_addOn2, m_UIInfo.m_Sprite_addOn3, m_UIInfo.m_Sprite_addOn4 };
        m_equipIcon = new UISprite[] { m_UIInfo.m_UI_ItemIcon0, m_UIInfo.m_UI_ItemIcon1, m_UIInfo.m_UI_ItemIcon2, m_UIInfo.m_UI_ItemIcon3, m_UIInfo.m_UI_ItemIcon4 };
        m_equipQuality = new UISprite[] { m_UIInfo.m_quality0, m_UIInfo.m_quality1, m_UIInfo.m_quality2, m_UIInfo.m_quality3, m_UIInfo.m_quality4 };
        UIEventListener.Get(this.gameObject).onClick = this.OpenHeroInfo;
    }
    void Awake()
    {
    }
}
