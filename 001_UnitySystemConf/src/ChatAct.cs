/*
 * Runs the floating chat button: dragging moves it, clicking toggles the world chat panel, and
 * whether it is shown is saved per user in PlayerPrefs. InitView must run before the handlers and
 * the badge update can reach m_uiChatAct. CameraAnim reads m_bIsDrag so it stops rotating the
 * camera while the button is being dragged.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System;
using System.Collections.Generic;

internal class ChatAct : UIBasePanel
{
	public string floatChatIconShow;
	private bool m_bIsChatActInit;
	public Vector2 m_vIconPos;
    public UI_ChatActUI m_uiChatAct;
    public bool m_bIsDrag = false;

	public ChatAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		m_bIsChatActInit = false;
	}
	
	protected override void InitView()
	{
		base.InitView();
		m_bIsChatActInit = true;
        m_uiChatAct = FrameObj.GetComponent<UI_ChatActUI>();
        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onDrag = OnIconDrag;
        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onClick = OnIconClicked;
        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onDragEnd = OnIconDragEnd;

	}

	public void OnIconDragEnd(UnityEngine.GameObject go)
	{
        m_bIsDrag = false;
		// Only visibility is saved, as 1 or 0; the dragged position is not written.
		int iconShown = FrameObj.activeSelf?1:0;
		SaveChatIconShowInfo(iconShown);
	}

	public void OnIconClicked(UnityEngine.GameObject go)
	{
		LanraTra.SAY("MainCityButton#Chat");
        CreatePlayerChat m_ChatFram = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (m_ChatFram.actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.WorldChat, true);
        }
        SetChatPoint(false);
	}

    /// <summary>
    /// 调整图标位置
    /// </summary>
	public void OnIconDrag(UnityEngine.GameObject go,Vector2 delta)
	{
        m_bIsDrag = true;
		UIRoot root = GUIRoot.Instance.gameObject.GetComponent<UIRoot>();
		if (root)
		{
			// pixelSizeAdjustment converts screen pixels into UI units: with a value of 2, a 5 px
			// drag moves the button 10 units.
			m_vIconPos += delta * root.pixelSizeAdjustment;
			FrameObj.transform.localPosition = m_vIconPos;
		}
		else
		{
			m_vIconPos += delta;
			FrameObj.transform.localPosition = m_vIconPos;
		}

	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		FrameObj.SetActive(true);
		SetChatPoint(false);
	}

	public bool IsChatIconShow()
	{
		bool Show = false;
		string strKey = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
		if (PlayerPrefs.HasKey (strKey))
		{
			string[] strList = GetChatInfo();

			// The saved value is a single number, so Split yields one field, and a positive value
			// means shown. int.Parse throws if that field is not an integer.
			if(strList.Length > 0 && int.Parse(strList[0]) > 0)
			{
				//最小的聊天按钮显示
				Show = true;
			}
			else
			{
				Show = false;
			}
		}
		return Show;
	}

	public string[] GetChatInfo()
	{
		string strKey = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
		// This also caches the raw string in the floatChatIconShow field.
		floatChatIconShow = PlayerPrefs.GetString(strKey);
		return floatChatIconShow.Split("|".ToCharArray());
	}

	public void SaveChatIconShowInfo(int floatChatIconShow)
	{
		string strKey = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
		string strVal = floatChatIconShow.ToString();
		PlayerPrefs.SetString(strKey, strVal);
	}

    public void ShowOpenTip()
    {
        CData_AttributeName_Element cdAtName = CData_AttributeName.GetInstance().GetValue_ByIndex("ActChatOpenTip");
        if (cdAtName.GetError())
        {
            return;
        }
        m_uiChatAct.m_GameObject_opentip.SetActive(true);
        TweenScale ss = m_uiChatAct.m_GameObject_opentip.GetComponent<TweenScale>();
        ss.ResetToBeginning();
        ss.PlayForward();
        // Each call starts its own 5-second coroutine on Mgr.Instance, which hides the tip when it
        // ends.
        Mgr.Instance.StartCoroutine(CloseOpenTip());
    }

    IEnumerator CloseOpenTip()
    {
        yield return new WaitForSeconds(5);
        m_uiChatAct.m_GameObject_opentip.SetActive(false);
    }

	public void RefreshChatIconShow()
	{ 
		if (IsChatIconShow ())
        {
            Active();
		}
		else
		{
			DeActive();
		}
        // The main city's chat entry button is shown exactly when this floating button is not.
        if (UI_CityMainLogic.Instance().m_UIinfo != null)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Button_chatinto.SetActive(!IsChatIconShow());
        }
	}

    public void SetChatPoint(bool bVisible) // 公会频道小红点
    {
        if (m_uiChatAct == null)
        {
            return;
        }
        // The badge shows the army chat unread count and is visible only when that count is
        // non-zero.
        m_uiChatAct.m_Label_unionchatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();
        m_uiChatAct.m_Label_unionchatPointNum.gameObject.SetActive(0 != UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum);
    }
}
