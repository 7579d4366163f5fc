/*
 * Shows the player's bag as a filtered grid of item icons, scrolled with a fixed pool of 60
 * recycled icon objects. AssortItem sorts UnitySystemConf.SystemData.m_BagData into category
 * lists. Selected or RefreshPanel picks the list for the current filter, and ShowItemByIndex or
 * ShowItemByIndex_1 lays the pool out over it. After a drag, RefreshIcons moves whole rows of
 * icons from one edge of the pool to the other, so the pool follows the scrolled window.
 * curItemNum, curObjNum and curAllLine tie these steps together and are reset by the show methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
class UIBagPanel : UIBasePanel
{
	/// <summary>
	/// The m_ bag script.
	/// </summary>
	public UI_BagUI m_BagScript;
	/// <summary>
    /// 存放Item道具类表的id和物品数量的键值对  key为gameDB表中道具的id value为道具的数量
	/// </summary>
	private Dictionary<int, int> items;
	
	/// <summary>
	/// Item位置
	/// </summary>
	public Transform m_uiPos;
	/// <summary>
	/// Item类别按钮部分位置
	/// </summary>
	public Transform m_buttonPos;
	/// <summary>
	//item位置父节点  相当于滚动位置的装备栏   
    //实际包含的位置大于显示的位置  
    //裁剪分层：根节点 》 滚动位置的装备栏  》 装备位置
	/// </summary>
	public GameObject itemPos;
	/// <summary>
	//装备详情位置
	/// </summary>
	public GameObject infoPos;
	/// <summary>
	/// 关闭按钮位置
	/// </summary>
	public GameObject closeButton;
	public UIScrollView m_UIScrollView;
	/// <summary>
	//刷新背包中的物品可见性时会用变量需求 当角色购买一件新的装备时可以选择显示背包中该类装备col
	/// </summary>
	public GameObject m_curCheck;
	/// <summary>
	/// ShowItemByIndex_1 re-clicks the icon whose item ID equals this value, which keeps the detail
	/// view on the same item after a refresh.
	/// </summary>
	public int m_curItemID;
	public bool needRefreshBag = false;

    #region New

    /// <summary>
    /// Points at one of the five category lists below rather than a copy, so AssortItem's in-place
    /// rebuild of those lists also changes what curItems holds.
    /// </summary>
    private List<ItemIDAndNum> curItems = new List<ItemIDAndNum>();
    private List<ItemIDAndNum> allItems = new List<ItemIDAndNum>();
    private List<ItemIDAndNum> equipItems = new List<ItemIDAndNum>();
    private List<ItemIDAndNum> chipItems = new List<ItemIDAndNum>();
    private List<ItemIDAndNum> heroChipItems = new List<ItemIDAndNum>();
    private List<ItemIDAndNum> otherItems = new List<ItemIDAndNum>();
    /// <summary>
    /// The pool of 60 icons made by MakeIcons. Once RefreshIcons has recycled rows, the icon order
    /// in this list no longer matches the item order.
    /// </summary>
    private List<GameObject> iconObjList = new List<GameObject>();
    /// <summary>
    /// Filter buttons are indexed by EnumFilter value: button i is Button_Bag{i} and selects filter
    /// i.
    /// </summary>
    public UIButton[] m_button_Filter = new UIButton[5];
    /// <summary>
    /// RefreshIcons treats maxRows as the window height when it clamps a scroll.
    /// </summary>
    public int maxRows = 15;   /// 一共包括15行
    public int maxColumns = 5; /// 每行5个元素
    /// <summary>
    /// spacing is also the row height that RefreshIcons divides the scroll offset by to count rows.
    /// </summary>
    public int spacing = 106; /// 每个元素间距106
    public int padding = 10;   /// 有填补
    /// <summary>
    /// Index in curItems of the item shown by the window's first icon; it stays a multiple of
    /// maxColumns after each scroll.
    /// </summary>
    private int curItemNum = 0;  /// 从0元素开设
    /// <summary>
    /// Index in iconObjList of the icon holding item curItemNum. That is the top row's first icon,
    /// which is recycled first on a downward scroll.
    /// </summary>
    private int curObjNum = 0;  /// 对象元素的数量
    /// <summary>
    /// Rows needed for curItems, rounded up; for example, 23 items in 5 columns gives 5.
    /// </summary>
    private int curAllLine = 0; /// 行排

    /// <summary>
    /// This value also indexes m_button_Filter, so it stays within 0 to 4.
    /// </summary>
    public EnumFilter curFilterPos = EnumFilter.all;

    /// <summary>
    /// Set once the untouched layout positions below have been captured, so each adapt offsets from
    /// them and not from an already moved position.
    /// </summary>
    bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;
    private Vector3 m_itemInfoPosVec3;
    private Vector3 m_Panel_BagVec3;

    #endregion

    public enum EnumFilter
    {
        all = 0,
        equip, //装备
        chip,  //碎片
        heroChip, //英雄碎片
        other, //其他
    }
    /// <summary>
    /// 该物品的ID和对应数量
    /// </summary>
    public struct ItemIDAndNum
    {
        public int itemID;
        public int itemNum;
    }

    public UIBagPanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        this.bHistory = false;
    }

    protected override void InitView()
    {
        // InitView wires the UI, sorts the bag and builds the icon pool before applying screen
        // offsets; items are displayed later by ActiveComplete.
        init();
        AssortItem();
        MakeIcons();
        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        if(null == m_BagScript)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing moves when the screen is not full-screen and camera field of view handles the
        // adaptation.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        if(!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_BagScript.m_TopTitle.transform.localPosition;
            m_itemInfoPosVec3 = m_BagScript.m_itemInfoPos.transform.localPosition;
            m_Panel_BagVec3 = m_BagScript.m_Panel_Bag.transform.localPosition;
        }

        float x = m_TopTitleVec3.x;
        // The title shifts by the vertical adapt delta. The detail panel and the bag grid shift by
        // the horizontal delta in opposite directions.
        float y = m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_BagScript.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        x = m_itemInfoPosVec3.x + adapt.m_fAdaptDeltaX;
        y = m_itemInfoPosVec3.y;
        z = m_itemInfoPosVec3.z;
        m_BagScript.m_itemInfoPos.transform.localPosition = new Vector3(x, y, z);

        x = m_Panel_BagVec3.x - adapt.m_fAdaptDeltaX;
        y = m_Panel_BagVec3.y;
        z = m_Panel_BagVec3.z;
        m_BagScript.m_Panel_Bag.transform.localPosition = new Vector3(x, y, z);
    }

    protected override void ActiveComplete()
    {
        // Without a frame object there is nothing to show.
        if (frameObj == null) return;
        base.ActiveComplete();

        // If InitView ran before the UI_BagUI component was found, the wiring and the icon pool
        // are set up here instead.
        if (m_BagScript == null)
        {
            m_BagScript = frameObj.GetComponent<UI_BagUI>();
            init();
            MakeIcons();
        }
        // Items are re-sorted on every activation so the bag reflects current data. Then the first
        // filter button, All, is selected, which lays the icons out from the top.
        AssortItem();
        if (needRefreshBag)
        {
        	needRefreshBag = false;
        }
        Selected(m_button_Filter[0].gameObject);
    }
    
    public override void DeActive()
    {
        // ClosedView closes the item source and item info panels and resets the scroll before the
        // panel is deactivated.
        ClosedView(null);
        base.DeActive();
    }
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    void init()
    {
        if (frameObj == null) return;
        // Returns early while frameObj or the UI_BagUI component is missing; ActiveComplete
        // retries the setup when the component was absent.
        m_BagScript = frameObj.GetComponent<UI_BagUI>();
        if (m_BagScript == null) return;

        // Registers this frame object with Mgr.UI as a child of the role frame.
        Mgr.UI.AddFrameChild(FrameID.FRAME_ROlEFRAME, frameObj);

        m_uiPos = m_BagScript.m_Panel_Bag.transform;
        m_buttonPos = m_BagScript.m_buttons_Bag.transform;

        for(int i = 0; i < m_button_Filter.Length; ++i)
        {
            // Buttons are found by name, Button_Bag0 to Button_Bag4, so their order matches
            // EnumFilter.
            m_button_Filter[i] = m_buttonPos.FindChild("Button_Bag" + i).GetComponent<UIButton>();
            UIEventListener.Get(m_button_Filter[i].gameObject).onClick = Selected;
        }

        itemPos = m_BagScript.m_icons;
        infoPos = m_BagScript.m_itemInfoPos;
        m_UIScrollView = m_BagScript.m_ScrollView.GetComponent<UIScrollView>();
        // Icons are recycled only when a drag ends, not while it is in progress.
        m_UIScrollView.onDragFinished = RefreshIcons;
    }
    void MakeIcons()
    {
        // Any earlier pool is destroyed first, so repeated calls do not stack icons.
        this.iconObjList.ForEach(item=>
        {
            UnityEngine.Object.Destroy(item);
        });
        this.iconObjList.Clear();

        // 60 icons fill 12 rows of 5, and each starts in its own grid cell; for example, icon 7
        // sits at column 2, row 1.
        for (int i = 0; i < 60; ++i)
        {
            GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, itemPos);
            UIEquipPro newpro = itemIcon.AddComponent<UIEquipPro>();
            if (itemIcon != null)
            {
                this.iconObjList.Add(itemIcon);
            }
            newpro.SetIconPos(i % maxColumns, i / maxColumns, padding, spacing);
        }
    }

    void AssortItem()
    {
        // All five lists are cleared and refilled in place, so curItems, which points at one of
        // them, changes with them.
        this.allItems.Clear();
        this.equipItems.Clear();
        this.chipItems.Clear();
        this.heroChipItems.Clear();
        this.otherItems.Clear();
        items = UnitySystemConf.SystemData.m_BagData;
        // The lists follow the dictionary's enumeration order, and warrior accomplishment items
        // are skipped entirely.
        foreach (KeyValuePair<int, int> getach in items)
        {
            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(getach.Key);
            int itemType = item.m_Type;
            ItemIDAndNum itemIDAndNum = new ItemIDAndNum();
            itemIDAndNum.itemID = getach.Key;
            itemIDAndNum.itemNum = getach.Value;
            if (IsNoShow(itemType))
            {
                continue;
            }
            // An item lands in at most one category list, checked in this order. Every shown item
            // still goes into allItems, even when no category matches its type.
            if (CheckItemType(EnumFilter.equip, itemType))
            {
                this.equipItems.Add(itemIDAndNum);
            }
            else if (CheckItemType(EnumFilter.chip, itemType))
            {
                this.chipItems.Add(itemIDAndNum);
            }
            else if (CheckItemType(EnumFilter.heroChip, itemType))
            {
                this.heroChipItems.Add(itemIDAndNum);
            }
            else if (CheckItemType(EnumFilter.other, itemType))
            {
                this.otherItems.Add(itemIDAndNum);
            }
            this.allItems.Add(itemIDAndNum);
        }
    }

    //不在背包中显示的物品
    bool IsNoShow(int type)
    {
        if((int)ItemType.WarriorAccomplishments == type)
        {
            return true;
        }
        return false;
    }

    #region NEW

    public void Selected(GameObject index)
    {
        // Every button is re-enabled. The one matching the clicked object becomes the current
        // filter and is disabled to mark it as chosen; a click on no known button keeps the old
        // filter.
        this.m_button_Filter[(int)this.curFilterPos].isEnabled = true;
        for (int i = 0; i < this.m_button_Filter.Length; ++i)
        {
            this.m_button_Filter[i].isEnabled = true;
            if (index == this.m_button_Filter[i].gameObject)
            {
                this.curFilterPos = (EnumFilter)i;
            }
        }
        this.m_button_Filter[(int)this.curFilterPos].isEnabled = false;
        ShowItemByIndex(this.curFilterPos);
    }

    ///通过参数找到对应的items并显示，同时也会调用贴图的函数
    public void ShowItemByIndex(EnumFilter tFilter)
    {
    	switch(tFilter)
    	{
    		case EnumFilter.all:
				// curItems is pointed at the chosen list, not copied.
				this.curItems = this.allItems;
    			break;
    		case EnumFilter.equip:
				this.curItems = this.equipItems;
    			break;
    		case EnumFilter.chip:
				this.curItems = this.chipItems;
    			break;
    		case EnumFilter.heroChip:
				this.curItems = this.heroChipItems;
    			break;
    		case EnumFilter.other:
				this.curItems = this.otherItems;
    			break;
    	}

        // The first 60 items of the list are shown from index 0; icons past the end of the list
        // stay hidden.
        for (int i = 0; i < this.iconObjList.Count; ++i)
        {
            this.iconObjList[i].SetActive(false);
            if (i < this.curItems.Count)
            {
                this.iconObjList[i].SetActive(true);
                UIEquipPro pro = this.iconObjList[i].GetComponent<UIEquipPro>();
                if (pro == null)
                {
                    continue;
                }
                pro.SetIconPos(i % this.maxColumns, i / this.maxColumns, this.padding, this.spacing);
                pro.SetInitialization(this.curItems[i].itemID, this.curItems[i].itemNum, this.infoPos,this.frameObj);
                // Counts above 9999 are shown as 9999+, so 12000 appears as 9999+.
                if (this.curItems[i].itemNum <= 9999)
                {
                    this.iconObjList[i].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = this.curItems[i].itemNum.ToString();
                }
                else
                {
                    this.iconObjList[i].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
                }
            }
        }
        if (this.curItems.Count > 0)
        {
            // Icons were just laid out from index 0, so the first icon holds the first item.
            // It is clicked to fill the detail view.
            int te = 0;
            this.iconObjList[te].GetComponent<UIEquipPro>().ClickEvent(this.iconObjList[0]);
        }

        // The scroll view returns to the top to match the layout from index 0.
        m_UIScrollView.transform.localPosition = Vector3.zero;
        m_UIScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        //ScrollView是否可以滚动
        if (this.curItems.Count > this.maxColumns * 5)
        {
            // Scrolling is enabled only for more than maxColumns * 5 items, that is, more than
            // five rows: 25 items stay fixed and 26 can scroll.
            this.m_UIScrollView.enabled = true;
            this.m_BagScript.m_ScrollBar.SetActive(true);
        }
        else
        {
            this.m_UIScrollView.enabled = false;
            this.m_BagScript.m_ScrollBar.SetActive(false);
        }
        // The window now starts at item 0, held by icon 0, so both cursors return to 0 and the row
        // count is recomputed with rounding up.
        this.curObjNum = 0;
        this.curItemNum = 0;
        this.curAllLine = this.curItems.Count / this.maxColumns;
        if (this.curItems.Count % this.maxColumns > 0)
        {
            ++this.curAllLine;
        }
    }

    void RefreshIcons()
    {
        // The row shift is the offset in rows, minus 5, minus the window's current first row,
        // truncated toward zero. For example, y 700 with curItemNum 0 gives 700/106 - 5 = 1.6, so
        // a shift of 1 row.
        float offsetValue = m_UIScrollView.gameObject.transform.localPosition.y;
        //根据y轴偏移量计算滚动距离
        int iScrollNum = (int)(offsetValue / spacing - 5 - curItemNum / maxColumns);
        int ioverScroll;
        // A shift that would put the window's end (first row plus maxRows) past curAllLine is cut
        // back. For example, with curAllLine 20, first row 0 and shift 8, 0 + 8 + 15 = 23, so the
        // shift drops by 3 to 5.
        if ((curItemNum / maxColumns + iScrollNum + maxRows) > curAllLine)
        {
            ioverScroll = curAllLine - curItemNum / maxColumns - iScrollNum - maxRows;
            iScrollNum += ioverScroll;
        }
        // A shift that would move the first row above row 0 is cut back so the window lands
        // exactly on row 0.
        if ((curItemNum / maxColumns + iScrollNum) < 0)
        {
            ioverScroll = iScrollNum + curItemNum / maxColumns;
            iScrollNum -= ioverScroll;
        }
        //滚动到下一行
        if (iScrollNum > 0 && (curItemNum + iconObjList.Count) < curItems.Count)
        {
            //向下滚动的条数
            int scrollSize = iScrollNum * maxColumns;
            // Downward scrolling happens only while items remain beyond the pool's window. Each
            // slot takes one of the oldest top-row icons and moves it below the window.
            for (int i = 0; i < scrollSize; ++i)
            {
                //获取下一个要显示icon的位置
                //根据获取滚动多少个item位置并计算目标滚动icon对象的编号
                int tempData = curItemNum + i + iconObjList.Count;
                //首先根据objnum确定最前面需要滚动的对象编号
                int Changenum = (curObjNum + i) % iconObjList.Count;
                // For example, with curItemNum 0, curObjNum 0 and one row down, icons 0 to 4 move
                // to grid row 12 and show items 60 to 64.
                iconObjList[Changenum].SetActive(true);
                iconObjList[Changenum].GetComponent<UIEquipPro>().SetIconPos(tempData % maxColumns, tempData / maxColumns,padding,spacing);
                // Slots past the end of the list are still positioned but are hidden.
                if ((i + curItemNum + iconObjList.Count) >= curItems.Count)
                {
                    iconObjList[Changenum].SetActive(false);
                }
                else
                {
                    iconObjList[Changenum].GetComponent<UIEquipPro>().SetInitialization(curItems[tempData].itemID, curItems[tempData].itemNum, infoPos,frameObj);
                    if (curItems[tempData].itemNum <= 9999)
                    {
                        iconObjList[Changenum].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = curItems[tempData].itemNum.ToString();
                    }
                    else
                    {
                        iconObjList[Changenum].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
                    }
                }
            }
            //调整OBJInum位置
            curItemNum += scrollSize;
            //对对象的数量取余，以获取下一个要滚动对象的编号
            curObjNum = (curObjNum + scrollSize) % iconObjList.Count;
        }
        else
        {
            // Upward scrolling mirrors this: the icons that held the bottom rows move above the
            // window and take the items just before curItemNum.
            if (iScrollNum < 0 && curItemNum > 0)
            {
                //向上滚动，相反操作
                iScrollNum = -iScrollNum;
                int scrollSize = iScrollNum * maxColumns;
                for (int i = 0; i < scrollSize; ++i)
                {
                    int tempData = curItemNum - iScrollNum * maxColumns + i;
                    // For example, after the downward step above, curItemNum 5 and curObjNum 5
                    // with one row up give items 0 to 4 on icons (5 + 60 - 5 + i) % 60, which are
                    // icons 0 to 4 again.
                    int Changenum = (curObjNum + iconObjList.Count - iScrollNum * maxColumns + i) % iconObjList.Count;
                    iconObjList[Changenum].SetActive(true);
                    iconObjList[Changenum].GetComponent<UIEquipPro>().SetIconPos(tempData % maxColumns, tempData / maxColumns,padding,spacing);
                    iconObjList[Changenum].GetComponent<UIEquipPro>().SetInitialization(curItems[tempData].itemID, curItems[tempData].itemNum, infoPos,frameObj);
                    if (curItems[tempData].itemNum <= 9999)
                    {
                        iconObjList[Changenum].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = curItems[tempData].itemNum.ToString();
                    }
                    else
                    {
                        iconObjList[Changenum].GetComponent<UIEquipPro>().numPos.GetComponent<UILabel>().text = "9999+";
                    }
                }
                // Both cursors move back by the same number of slots, so curObjNum keeps pointing
                // at the icon that holds item curItemNum.
                curItemNum -= scrollSize;
                curObjNum = (curObjNum + iconObjList.Count - iScrollNum * maxColumns) % iconObjList.Count;
            }
        }
    }


    #endregion
    
    //检查物品是否是该类型
    public bool CheckItemType(EnumFilter index, int type)
    {
        // The all filter matches every type. Each other filter rejects types outside its set, and
        // the other filter covers seven item types.
        bool bIs = true;
        switch (index)
        {
            case EnumFilter.equip:
                if (type != (int)ItemType.equip)
                {
                    bIs = false;
                }
                break;
            case EnumFilter.chip:
                if (type != (int)ItemType.chip)
                {
                    bIs = false;
                }
                break;
            case EnumFilter.heroChip:
                if (type != (int)ItemType.HeroChip)
                {
                    bIs = false;
                }
                break;
            case EnumFilter.other:
                if (type != (int)ItemType.skillbook
                    && type != (int)ItemType.item
                    && type != (int)ItemType.MissionMaterial
                    && type != (int)ItemType.Consumables
                    && type != (int)ItemType.Diamond
                    && type != (int)ItemType.VortexMarks
                    && type != (int)ItemType.VortexKey
                    )
                {
                    bIs = false;
                }
                break;
            case EnumFilter.all:
                break;
        }
        return bIs;
    }

    public void ClosedView(GameObject go)
    {
        // Any open item source or item info panel is closed together with the bag.
        UIItemFrom from = Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM);
        if (from.Actived)
        {
            from.Back(frameObj);
        }

        UIItemInfo frame = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        if (frame.Actived)
        {
            frame.ClosedItemView(null);
        }

        // The scroll position is reset so that the next opening starts at the top.
        m_UIScrollView.transform.localPosition = Vector3.zero;
        m_UIScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        base.DeActive();
    }

    public void RefreshPanel()
    {
        // Re-sorts the bag data and redraws under the current filter while keeping the scroll
        // window, unlike Selected, which starts from the top.
        AssortItem();
        ShowItemByIndex_1(curFilterPos);
    }

#region 改变物品数量时 物品顺序方式保持
    ///通过参数找到对应的items并显示，同时也会调用贴图的函数
    public void ShowItemByIndex_1(EnumFilter tFilter)
    {
        switch (tFilter)
        {
            case EnumFilter.all:
                this.curItems = this.allItems;
                break;
            case EnumFilter.equip:
                this.curItems = this.equipItems;
                break;
            case EnumFilter.chip:
                this.curItems = this.chipItems;
                break;
            case EnumFilter.heroChip:
                this.curItems = this.heroChipItems;
                break;
            case EnumFilter.other:
                this.curItems = this.otherItems;
                break;
        }

        // Icons are laid out from item curItemNum onward, so the window stays where it was; the
        // icon showing m_curItemID, if any, is remembered.
        int curItemIconIndex = -1;
        for (int i = 0; i < this.iconObjList.Count; ++i)
        {
            this.iconObjList[i].SetActive(false);
            if (i + this.curItemNum < this.curItems.Count)
            {
                this.iconObjList[i].SetActive(true);
                UIEquipPro pro = this.iconObjList[i].GetComponent<UIEquipPro>();
                if (pro == null)
                { continue; }
                pro.SetIconPos((i + this.curItemNum) % this.maxColumns, (i + this.curItemNum) / this.maxColumns, this.padding, this.spacing);
                pro.SetInitialization(this.curItems[i + this.curItemNum].itemID, this.curItems[i + this.curItemNum].itemNum, this.infoPos, this.frameObj);
                if (this.curItems[i + this.curItemNum].itemNum <= 9999)
                {
                    pro.numPos.GetComponent<UILabel>().text = this.curItems[i + this.curItemNum].itemNum.ToString();
                }
                else
                {
                    pro.numPos.GetComponent<UILabel>().text = "9999+";
                }
                if (this.curItems[i + this.curItemNum].itemID == m_curItemID)
                {
                    curItemIconIndex = i;
                }
            }
        }
        // Clicking that icon refreshes the detail view for the same item; if the item is no longer
        // in view, nothing is clicked.
        if (0 <= curItemIconIndex && curItemIconIndex < 60)
        {
            this.iconObjList[curItemIconIndex].GetComponent<UIEquipPro>().ClickEvent(this.iconObjList[curItemIconIndex]);
            }

        if (this.curItems.Count > this.maxColumns * 5)
        {
            this.m_UIScrollView.enabled = true;
            this.m_BagScript.m_ScrollBar.SetActive(true);
        }
        else
        {
            this.m_BagScript.m_ScrollBar.SetActive(false);
        }
        // Icon i now holds item curItemNum + i, so icon 0 is again the window's first icon.
        // curItemNum is kept, and RefreshIcons then aligns the window with the current scroll
        // offset.
        this.curObjNum = 0;

        this.curAllLine = this.curItems.Count / this.maxColumns;
        if (this.curItems.Count % this.maxColumns > 0)
        {
            ++this.curAllLine;
        }

        RefreshIcons();
    }
#endregion
}
