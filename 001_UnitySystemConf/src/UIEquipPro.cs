/*
 * Drives one item icon cell in a grid, such as the bag: it places the cell, looks an item up by ID
 * and dresses the icon, quality frame, corner badge and count label from that record. SetItemPro
 * (or SetInitialization and ShowAwardItem, which call it) must run first, because it re-binds and
 * hides the child widgets through Initialization and fills m_ItemPro. ShowName and ClickEvent then
 * read m_ItemPro. ClickEvent moves the bag panel's single selection marker to this cell and opens
 * the item info frame.
 */
using UnityEngine;

public class UIEquipPro : MonoBehaviour 
{
    public UI_ItemIconUI m_UIInfo;
	public CData_Item_Element m_ItemPro;
	public int itemNumber;

	public UIEventListener itemListener;
	public int tempRow;
	public int tempColumn;

	public UISprite iconPos;
	public UISprite qualityPos;
	public UISprite cornerPos;
	public GameObject numPos;
	public Transform chosen;
	public UILabel itemName;
    public UISprite itemEff;
    public GameObject HeroGet;
    public GameObject wipePoint;

	public GameObject itemInfoPos;
	public GameObject knapsack;

	public void SetIconPos(int c ,int  r,int padding,int spacing)
	{
		tempColumn = c;
		tempRow = r;
		// Puts the cell's centre in column c and row r, with rows going downward as negative y;
		// e.g. c=1, r=2, padding=10, spacing=100 gives (160, -260, 0).
		this.transform.localPosition = new Vector3(padding+(tempColumn+0.5f)*spacing,-padding-(tempRow+0.5f)*spacing,0);
	}

   
	public void SetItemPro(int itemID)
    {
		// Re-binding first resets every child widget to hidden, so nothing from a previous item
		// survives, even when the lookup below fails.
		Initialization ();
        m_ItemPro = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if (m_ItemPro.GetError())
        {
            ILog.Debug("no item ,id=" + itemID);
            return;
        }
        ShowIcon(m_ItemPro);
    }
    void ShowIcon(CData_Item_Element itemProInfo)
    {
        qualityPos.gameObject.SetActive(true);
        // If the atlas name is unknown, the sprite keeps its current atlas and only the sprite
        // name changes.
        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemProInfo.m_atlas))
        {
            iconPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemProInfo.m_atlas];
        }
        string icon=itemProInfo.m_Icon;
        iconPos.spriteName = icon;
        // The sprite is set to its current width and height, so its size does not change.
        iconPos.SetDimensions(iconPos.width, iconPos.height);
        if (iconPos.GetComponent<UIButton>())
        {
            // Every button state gets the same sprite, so hover or press cannot swap the icon to
            // an older image.
            iconPos.GetComponent<UIButton>().normalSprite = icon;
            iconPos.GetComponent<UIButton>().hoverSprite = icon;
            iconPos.GetComponent<UIButton>().pressedSprite = icon;
            iconPos.GetComponent<UIButton>().disabledSprite = icon;
        }
        qualityPos.spriteName = "iconquality_" + itemProInfo.m_Quality;
        chosen.GetComponent<UISprite>().spriteName = "selkuang";
        if (itemProInfo.m_Type == 50)
        {
            cornerPos.gameObject.SetActive(false);
        }
        else if (itemProInfo.m_Type == 3)
        {
            cornerPos.spriteName = "Iconlogo_suipian";
            cornerPos.gameObject.SetActive(true);
        }
        else if (itemProInfo.m_Type == 5 || itemProInfo.m_Type == 7)
        {
            // The hero ID comes from the item ID with a fixed offset per type; e.g. item 1105 of
            // type 7 looks up hero 105, and item 205 of type 5 looks up hero 105.
            int heroID = itemProInfo.m_ItemID - 100;
            if (itemProInfo.m_Type == 7)
                heroID = itemProInfo.m_ItemID - 1000;
            CData_Hero_Element heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroID);
            if (!heroInfo.GetError())
            {
                cornerPos.spriteName = "HeroLogoStar" + heroInfo.m_StarHeroLogo;
                cornerPos.gameObject.SetActive(heroID != Data_HeroProperty.MainHeroID);//隐藏主角logo
            }
            // For type 5 the icon takes the quality frame's size and the frame is hidden. The
            // corner is forced on, even when the hero lookup failed and the corner sprite was left
            // unchanged.
            if (itemProInfo.m_Type == 5)
            {
                chosen.GetComponent<UISprite>().spriteName = "selkuang_soul";
                iconPos.SetDimensions(qualityPos.width, qualityPos.height);
                cornerPos.gameObject.SetActive(true);
                qualityPos.gameObject.SetActive(false);
            }
            else
            {
                if(HeroGet)
                    HeroGet.SetActive(true);
                cornerPos.gameObject.SetActive(true);
            }
        }
        else
        {
            cornerPos.gameObject.SetActive(false);
        }
    }
    public void setItemIconColor(Color color)
    {
       if(null == iconPos)
        {
            return;
        }
        iconPos.color = color;
    }

	public void ShowNum(int count,bool bShowUI = true)
	{
        UI_ItemIconUI itemIconUI = GetComponent<UI_ItemIconUI>();
        // Switches from the range display to the single count; ShowRandomNum does the opposite, so
        // the two never show together.
        if(itemIconUI.m_GameObject_InterZoneNum.activeSelf)
        {
            itemIconUI.m_GameObject_InterZoneNum.SetActive(false);
        }
        itemIconUI.m_num.text = NumText(count);
        itemIconUI.m_num.gameObject.SetActive(bShowUI);
	

	}

    public void ShowRandomNum(int num, int maxNum)
    {
        UI_ItemIconUI itemIconUI = GetComponent<UI_ItemIconUI>();
        if (!itemIconUI.m_GameObject_InterZoneNum.activeSelf)
        {
            itemIconUI.m_GameObject_InterZoneNum.SetActive(true);
        }
        itemIconUI.m_num.text = string.Empty;
        itemIconUI.m_num1.text = NumText(num);
        itemIconUI.m_num2.text = NumText(maxNum);
    }

    /// <summary>
    /// Formats a count in short form. Values under 10000 stay as digits. Even thousands or millions
    /// drop decimals. Any other value gets two rounded decimals: 9999 gives "9999", 10000 gives
    /// "10K", 12345 gives "12.35K" and 2500000 gives "2.50M". Negative counts give an empty string.
    /// </summary>
    string NumText(int count)
	{
		string str = string.Empty;
        int k =  1000;
        int M = 1000000;
        if (count >= 0)
        {
            if (count < k * 10)
            {
                str = count.ToString();
            }
            else if (count < M)
            {
                if ((count % k) == 0)
                    str = (count / k).ToString() + "K";
                else
                {
                    float thousands = (float)count / (float)k;
                    str = thousands.ToString("0.00") + "K";
                }
            }
            else
            {
                if ((count % M) == 0)
                    str = (count / M).ToString() + "M";
                else
                {
                    float millions = (float)count / (float)M;
                    str = millions.ToString("0.00") + "M";
                }
            }
        }
		return str;
	}

	public void ShowName()
	{
		itemName.gameObject.SetActive (true);
		itemName.text = m_ItemPro.m_ItemName;
	}

	void ShowEff()
	{
		itemEff.gameObject.SetActive (true);
	}

	public void ShowAwardItem(int itemId,int count)
    {

        // SetItemPro must run first, since its reset hides the name and effect widgets that
        // ShowName and ShowEff turn back on.
        SetItemPro(itemId);
        ShowNum(count);
        ShowName();
        ShowEff();
    }

	public void SetScaleDapth(int x,int y,int m_depth)
	{
		SetSize (x, y);

		SetDepth (m_depth);
	}
	public void SetSize(int x,int y)
	{
		iconPos.SetDimensions (x, y);
		qualityPos.SetDimensions (x, y);
		cornerPos.SetDimensions (x, y);
	}

	/// <summary>
	/// Depth is added to each widget's current depth rather than assigned, so repeated calls keep
	/// adding up.
	/// </summary>
	public void SetDepth(int m_depth)
	{
		iconPos.depth+=m_depth;
		qualityPos.depth+=m_depth;
		cornerPos.depth+=m_depth;
	}
    public void ClickEvent(GameObject go)
    {
        // The bag panel keeps one selected marker and item ID; hiding the old marker before
        // storing this one keeps a single cell highlighted.
        UIBagPanel panel = Mgr.UI.GetFrame(FrameID.FRAME_BAG) as UIBagPanel;
        GameObject gameObj = panel.m_curCheck;
        if (gameObj)
        {
            gameObj.SetActive(false);
        }
        panel.m_curCheck = chosen.gameObject;
        panel.m_curItemID = m_ItemPro.m_ItemID;
        chosen.gameObject.SetActive(true);
        SetItemInfo();
    }

	public void SelectOn(bool beSelect)
	{
		// A cell that was never set up still has no chosen reference, so setup runs lazily here.
		if(null==chosen)
		{
			Initialization ();
		}
		if(chosen.gameObject.activeSelf!=beSelect)
		{
			chosen.gameObject.SetActive(beSelect);
		}
	}

    void SetItemInfo()
	{
		UIItemInfo.ItemShowInfo info = new UIItemInfo.ItemShowInfo();
		info._openFrom = UIItemInfo.OpenFrom.bag;
		info.itemId = m_ItemPro.m_ItemID;
		Mgr.UI.Active (FrameID.FRAME_ITEMINFO, info);
		
	}

	public void SetInitialization(int itemID,int count,GameObject itemPros,GameObject knap)
	{
		itemNumber = count;
		itemInfoPos = itemPros;
		knapsack = knap;
		SetItemPro (itemID);
		ShowNum (itemNumber);
		// The click handler is bound on every call and replaces any handler already on this
		// object.
		UIEventListener.Get (this.gameObject).onClick = ClickEvent;
	}

	void Initialization()
	{
		Transform sonT = this.transform.FindChild ("m_num");
		if(sonT)
		{
			numPos = sonT.gameObject;
			numPos.GetComponent<UILabel>().text=string.Empty;;
		}

		itemListener =this.GetComponent<UIEventListener>();
		// The icon is the sprite on this object itself; the frame, corner, name and effect are
		// children found by name.
		iconPos = this.GetComponent<UISprite>();
		chosen = this.transform.FindChild ("chosen");
		if(chosen)
		{
			chosen.gameObject.SetActive (false);
		}
		sonT = this.transform.FindChild ("m_quality");
		if(sonT!=null)
		{
			qualityPos = sonT.GetComponent<UISprite> ();
			qualityPos.gameObject.SetActive(false);
		}
		sonT = this.transform.FindChild ("m_corner");
		if (sonT) 
		{
			cornerPos = sonT.GetComponent<UISprite>();
			cornerPos.gameObject.SetActive(false);
		}
		sonT = this.transform.FindChild ("m_name");
		if(sonT)
		{
			itemName = sonT.GetComponent<UILabel>();
			itemName.gameObject.SetActive(false);
		}

		sonT = this.transform.FindChild ("qualityeffect");
		if(sonT)
		{
            itemEff = sonT.GetComponent<UISprite>();
			itemEff.gameObject.SetActive(false);
		}
        HeroGet = transform.FindChild("HeroGet").gameObject;
        if (HeroGet)
        {
            HeroGet.SetActive(false);
        }
        wipePoint = transform.FindChild("m_Sprite_WipePoint").gameObject;
        if (wipePoint)
        {
            wipePoint.SetActive(false);
        }
    }
	void Awake()
	{
	}

	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
