/*
 * Shows one gift from the player's bag and lets the player open it. When activation completes, the
 * panel binds widgets from its UI_OpenGiftUI script once and collects gift items from the bag into
 * m_GiftData. It then displays the first entry met while iterating that has item data, keeping its
 * id in m_curGiftID. Opening it branches on the present type: a package view, a box frame, or a
 * use-item request to the server. The panel closes itself when there is no gift to show.
 */
using UnityEngine;
using System.Collections.Generic;

class UIOpenGift : UIBasePanel
{
    public UI_OpenGiftUI m_OpenGiftScript;
    public GameObject m_Button_OpenGift;
    public GameObject m_Button_Close;
    public UILabel m_Label_GiftNum;
    public UILabel m_Label_GiftName;
    public UISprite m_Sprite_Giftqualiity;
    public UISprite m_Sprite_GiftIcon;
    public GameObject m_GameObject_GiftTipsPos;

    /// <summary>
    /// Gift item id mapped to count, rebuilt from the bag by UpdateGiftData.
    /// </summary>
    public Dictionary<int, int> m_GiftData = new Dictionary<int, int>();
    /// <summary>
    /// Id of the gift shown, which OpenGift and IconPress act on; it stays -1 until RefreshPanel
    /// finds one.
    /// </summary>
    int m_curGiftID = -1;      //id

    public UIOpenGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    private bool bInitScreenAdapt = false; 
    /// <summary>
    /// Frame position before any adaptation, captured on the first call.
    /// </summary>
    private Vector3 frameObjVec3;
	public override void SetScreenAdapt()
	{
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		if(!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov){
			return ;		//特殊界面使用摄像机的情况下不予调整
		}

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        // Offsets always start from the cached position, so calls do not stack: x 10 with delta 5
        // gives 15 every time, not 20 and then 25.
        float adaptX = frameObjVec3.x + screenAdapt.m_fAdaptDeltaX;
		float adaptY = frameObjVec3.y + screenAdapt.m_fAdaptDeltaY;
		float adaptZ = frameObjVec3.z;
		frameObj.transform.localPosition = new Vector3(adaptX, adaptY, adaptZ);		
	}

    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        UpdateGiftData();
        RefreshPanel();
    }    
   
    public override void DeActive()
    {
        base.DeActive();
    }

    void Create()
    {
        if (!BeCreate)
        {
            // A missing frame or script returns before any listener is set, which leaves the
            // buttons unbound.
            if (frameObj == null)
            {
                return;
            }
            m_OpenGiftScript = frameObj.GetComponent<UI_OpenGiftUI>();
            if (m_OpenGiftScript == null)
            {
                return;
            }
            m_Button_OpenGift = m_OpenGiftScript.m_Button_OpenGift;
            m_Button_Close = m_OpenGiftScript.m_Button_Close;
            m_Label_GiftNum = m_OpenGiftScript.m_Label_GiftNum;
            m_Label_GiftName = m_OpenGiftScript.m_Label_GiftName;
            m_Sprite_Giftqualiity = m_OpenGiftScript.m_Sprite_Giftqualiity;
            m_Sprite_GiftIcon = m_OpenGiftScript.m_Sprite_GiftIcon;
            m_GameObject_GiftTipsPos = m_OpenGiftScript.m_GameObject_GiftTipsPos;

            UIEventListener.Get(m_Button_Close).onClick = Close;
            UIEventListener.Get(m_Button_OpenGift).onClick = OpenGift;
            UIEventListener.Get(m_Sprite_GiftIcon.gameObject).onPress = IconPress;

            SetScreenAdapt();
        }       
    }

    //更新礼包数据
    public void UpdateGiftData()
    {
        // Two passes run: random-item presents first, then present-box items not yet added.
        m_GiftData.Clear();
        //更新礼包数据
        CData_Present_Element cpe;
        foreach (KeyValuePair<int, int> pair in UnitySystemConf.SystemData.m_BagData)
        {
            cpe = CData_Present.GetInstance().GetValue_ByItemId(pair.Key);
            if (!cpe.GetError() && cpe.m_Type == (int)Present_Type.PT_RandItem)
            {
                m_GiftData.Add(pair.Key, pair.Value);
            }  
        }


        CData_Item_Element item;

        foreach (KeyValuePair<int, int> pair in UnitySystemConf.SystemData.m_BagData)
        {
            item = CData_Item.GetInstance().GetValue_ByItemID(pair.Key);
            // ContainsKey stops Dictionary.Add from throwing on an id that passed both checks.
            if (item.m_Type == (int)ItemType.ItemType_PresentBox && !m_GiftData.ContainsKey(pair.Key))
            {
                m_GiftData.Add(pair.Key, pair.Value);
            }
        }
    }

    public void RefreshPanel()
    {
        CData_Item_Element data;

        foreach (KeyValuePair<int, int> pair in m_GiftData)
        {
            data = CData_Item.GetInstance().GetValue_ByItemID(pair.Key);

            if (data != null)
            {
                if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(data.m_atlas))
                {
                    m_Sprite_GiftIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[data.m_atlas];
                }
                m_Sprite_GiftIcon.spriteName = data.m_Icon;
                // The quality frame name comes from the quality value, so quality 3 gives
                // iconquality_3.
                m_Sprite_Giftqualiity.spriteName = "iconquality_" + data.m_Quality;
                m_Label_GiftName.text = data.m_ItemName;

                m_curGiftID = pair.Key;
                m_Label_GiftNum.text = pair.Value.ToString();
                // Only the first entry with item data is shown; reaching the end of the loop means
                // there is no gift, so the panel closes.
                return;
            }
        }

        //如果无礼包了,就关闭
        this.DeActive();
    }

    //关闭
    public void Close(GameObject obj)
    {
        DeActive();
    }

    //打开礼包
    public void OpenGift(GameObject obj)
    {
        CData_Present_Element elm = CData_Present.GetInstance().GetValue_ByItemId(m_curGiftID);

        // Nothing happens when the present lookup for the shown id reports an error.
        if (!elm.GetError())
        { 
            //加血包
            if ((int)Present_Type.PT_ChooseItem == elm.m_Type)
            {
                CPackageView.PackageShowInfo install = new CPackageView.PackageShowInfo();
                install.itemId = elm.m_ItemId;
                install.bBag = true;

                Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, install);     //打开背包
            }
            //四象仪式
            else if ((int)Present_Type.PT_RandItem == elm.m_Type)
            {
                Mgr.UI.Active(FrameID.FRAME_ANDUYABOX, m_curGiftID);
            }
            else
            {
                // Other types are used up directly, one unit at a time, by the main hero.
                C2SMsgUseItem call = new C2SMsgUseItem();
                call.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
                call.m_usUseCount = 1;
                call.m_uiItemID = (uint)m_curGiftID;

                object[] oParams = new object[] { call };
                AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, oParams);
            }
        }
    }

    //点击图片,显示Tips
    public void IconPress(GameObject go, bool bIsPress)
    {
        // The tip stays open while the icon is held and closes on release.
        if (bIsPress)
        {
            ShowTip.Instance.Start(m_curGiftID, DescTipType.Item, m_GameObject_GiftTipsPos.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
}
