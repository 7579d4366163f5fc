/*
 * Runs a PVP reward popup in one of two modes, chosen by bGetMysteryBoxUI before activation. In
 * case mode, ShowModel fills the rank and case names from data tables and requests two effects,
 * whose load callbacks attach them under marker sprites. In reward mode, ShowReward clears old
 * icons and PlayRewardA steps through dicItems: one icon per tap on the map background, then all
 * items in a row, then close. InitView binds the UI component, wires the tap and adapts anchors.
 * ActiveComplete calls ShowUI, so the mode and data must be set before activation completes.
 */
using UnityEngine;
using static UnityEngine.Object;
using System.Collections.Generic;

public class UI_PVPCaseGet_Dlg : UIBasePanel
{
    public UI_PVPCaseGetUI m_UIInfo;
    /// <summary>
    /// Each key and its value are passed as the first two arguments of StaticMethod.CreateItemIcon.
    /// PlayRewardA finds items by enumeration position, so the dictionary must not change while a
    /// sequence runs.
    /// </summary>
    public Dictionary<int, int> dicItems = new Dictionary<int, int>();
    /// <summary>
    /// Icons of the summary row. They are destroyed and cleared at the start of ShowReward and
    /// again before a new row is built.
    /// </summary>
    public List<GameObject> ItemUIList = new List<GameObject>();
	public int m_nMysteryBoxID;

	/// <summary>
	/// When true, the popup shows the case model, closes on tap and reloads the main city on
	/// DeActive. When false, it runs the item sequence.
	/// </summary>
	public bool bGetMysteryBoxUI = true;

    /// <summary>
    /// Gap and icon width used to lay out the summary row in PlayRewardA.
    /// </summary>
    int nW = 10;
    int nItemW = 100;
    /// <summary>
    /// Progress in the reward sequence. Values below dicItems.Count name the next single item to
    /// show, Count means the summary row, and anything above Count closes the dialog.
    /// </summary>
    int m_nCurItemIndex;
    GameObject m_MysteryBoxObj;
    /// <summary>
    /// The single centered icon of the step-by-step phase. It is replaced on each step and
    /// destroyed when the summary row is built.
    /// </summary>
    GameObject m_ItemObj;
	/// <summary>
	/// Resource names passed to ResourceManager.AddTaskLoad in ShowModel.
	/// </summary>
	string _CaseEffectName = "god_light";
    string _IocnEffectName = "Hero_get";
    /// <summary>
    /// Kept so that ShowModel can destroy the previous case effect before loading another.
    /// </summary>
    GameObject _CaseEffectObj;


    /// <summary>
    /// Set once the anchor base positions below are captured. Later calls then offset from those
    /// saved positions instead of adding to positions that were already shifted.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopVec3;
    Vector3 m_TopLeftVec3;
    Vector3 m_TopRightVec3;
    Vector3 m_BottomVec3;
    Vector3 m_BottomLeftVec3;
    Vector3 m_BottomRightVec3;
    Vector3 m_LeftVec3;
    Vector3 m_RightVec3;
	

	public UI_PVPCaseGet_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        // Only case mode leaves the popup by loading the main city scene and destroying the model
        // created by CreateModel.
        if (bGetMysteryBoxUI)
        {
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, CTools.Instance().OnSwitchComplete);
            Destroy(m_MysteryBoxObj);
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }


    public override void Update()
    {
        base.Update();
    }
    

    //屏幕自适应
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();

        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt ScreenRect = GUIRoot.Instance.GetScreenAdapt();

        // No anchor offsets are applied when the screen is not full-screen and the camera field of
        // view is used for adaptation.
        if (!ScreenRect.m_bUseFullScreen && ScreenRect.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopVec3 = m_UIInfo.m_Anchor_Top.transform.localPosition;
            m_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_TopRightVec3 = m_UIInfo.m_Anchor_TopRight.transform.localPosition;
            m_BottomVec3 = m_UIInfo.m_Anchor_Bottom.transform.localPosition;
            m_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_LeftVec3 = m_UIInfo.m_Anchor_Left.transform.localPosition;
            m_RightVec3 = m_UIInfo.m_Anchor_Right.transform.localPosition;
        }

        // 根据当前手机最高点进行自适应
        m_UIInfo.m_Anchor_Top.transform.localPosition = m_TopVec3 + new Vector3(0, ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = m_TopLeftVec3 + new Vector3(-ScreenRect.m_fAdaptDeltaX, ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_TopRight.transform.localPosition = m_TopRightVec3 + new Vector3(ScreenRect.m_fAdaptDeltaX, ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Bottom.transform.localPosition = m_BottomVec3 + new Vector3(0, -ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = m_BottomLeftVec3 + new Vector3(-ScreenRect.m_fAdaptDeltaX, -ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = m_BottomRightVec3 + new Vector3(ScreenRect.m_fAdaptDeltaX, -ScreenRect.m_fAdaptDeltaY, 0);
        m_UIInfo.m_Anchor_Left.transform.localPosition = m_LeftVec3 + new Vector3(-ScreenRect.m_fAdaptDeltaX, 0, 0);
        m_UIInfo.m_Anchor_Right.transform.localPosition = m_RightVec3 + new Vector3(ScreenRect.m_fAdaptDeltaX, 0, 0);
    }


    protected override void InitView()
    {
        base.InitView();
        // FrameObj must carry a UI_PVPCaseGetUI, because m_UIInfo is dereferenced on the next
        // line.
        m_UIInfo = FrameObj.GetComponent<UI_PVPCaseGetUI>();

        UIEventListener.Get(m_UIInfo.m_Sprite_MapBG.gameObject).onClick = OnBtnGotoNext;

        // Called here so the anchors adapt once m_UIInfo exists. The null check in SetScreenAdapt
        // covers any earlier call.
        SetScreenAdapt();
    }

    void OnBtnGotoNext(GameObject go)
    {
        if (bGetMysteryBoxUI)
        {
            DeActive();
        }
        else
        {
            PlayRewardA();
        }
    }
    

    public void ShowUI()
    {
        // The icon area is shown only in reward mode, and the shake group and case position only
        // in case mode.
        m_UIInfo.m_GameObject_IconGet.SetActive(!bGetMysteryBoxUI);
        m_UIInfo.m_GameObject_Shake.SetActive(bGetMysteryBoxUI);
        m_UIInfo.m_GameObject_CaseGetPos.SetActive(bGetMysteryBoxUI);

        if (bGetMysteryBoxUI)
        {
            ShowModel();
        }
        else
        {
            ShowReward();
        }
    }


    public void ShowModel()
    {
		CData_MysteryBoxType_Element sMysteryBoxType = CData_MysteryBoxType.GetInstance().GetValue_ByMysteryBoxID(m_nMysteryBoxID);
		// The case icon sprite is set only when the case lookup reports no error.
		if(!sMysteryBoxType.GetError())
			m_UIInfo.m_Sprite_CaseGetIcon.spriteName = sMysteryBoxType.m_MysteryBoxModel;

		//段位名、宝箱名
        CData_PVPArenaSetting_Element vPVPArenaSetting = CData_PVPArenaSetting.GetInstance().GetValue_ByPVPRankID(UnitySystemConf.SystemData.m_PVPMatchInfo.m_ucLadderIndex);
        m_UIInfo.m_Label_DanName.text = vPVPArenaSetting.m_PVPRankName;

        CData_Item_Element sItemElement = CData_Item.GetInstance().GetValue_ByItemID(sMysteryBoxType.m_MysteryBoxItemID);
        m_UIInfo.m_Label_CaseName.text = sItemElement.m_ItemName;
        StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_CaseGetPos.transform, true);

        //先销毁上次的特效，再创建新的
        if (_CaseEffectObj != null)
        {
            Destroy(_CaseEffectObj);
        }

        // Results arrive through the named callbacks, which instantiate the effects and attach
        // them to their marker sprites.
        Game.ResourceManager.Instance.AddTaskLoad(_CaseEffectName, CallBackCaseEffect);
        Game.ResourceManager.Instance.AddTaskLoad(_IocnEffectName, CallBackIocnEffect);
    }

	/// <summary>
	/// Instantiates the case model under m_GameObject_CaseGetPos with zero local position, identity
	/// rotation and a uniform local scale of 40, so a unit-sized model spans 40 local units. A null
	/// resource is ignored, and a resource that is not a GameObject makes the 'as' cast yield null.
	/// </summary>
	public void CreateModel(UnityEngine.Object boxRes)
	{
		if(boxRes==null){
			return;
		}
		
		float fScaleFactor = 40;
		m_MysteryBoxObj = Instantiate(boxRes) as GameObject;
		m_MysteryBoxObj.transform.parent = m_UIInfo.m_GameObject_CaseGetPos.transform;
        m_MysteryBoxObj.transform.localRotation = Quaternion.identity;
		m_MysteryBoxObj.transform.localScale = Vector3.one * fScaleFactor;
		m_MysteryBoxObj.transform.localPosition = Vector3.zero;
	
		// Only objects that hold a SkinnedMeshRenderer are moved to layer 11; other children keep
		// their layer.
		SkinnedMeshRenderer[] renders = m_MysteryBoxObj.GetComponentsInChildren<SkinnedMeshRenderer>();
		foreach(SkinnedMeshRenderer render in renders)
		{
			render.gameObject.layer = 11;
		}
	}


    public void CallBackIocnEffect(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        // The effect is spawned at the marker's world position, ordered for rendering against the
        // marker sprite, and then parented to the marker so that it follows it.
        GameObject NewObj = Instantiate(effectRes, m_UIInfo.m_Effect_IconGetPos.transform.position, Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetGoBeforeTarget(NewObj,m_UIInfo.m_Effect_IconGetPos);
        NewObj.transform.parent = m_UIInfo.m_Effect_IconGetPos.transform;
    }


    public void CallBackCaseEffect(UnityEngine.Object effectRes)
    {
        if (null == effectRes)
        {
            ILog.ErrorFormat("Load Model failed!");
            return;
        }

        // Stored so that the next ShowModel call can destroy it before requesting a new one.
        _CaseEffectObj = Instantiate(effectRes, m_UIInfo.m_Effect_CaseGetPos.transform.position, Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetGoBeforeTarget(_CaseEffectObj,m_UIInfo.m_Effect_CaseGetPos);
        _CaseEffectObj.transform.parent = m_UIInfo.m_Effect_CaseGetPos.transform;
    }

    public void ShowReward()
    {
        foreach (GameObject item in ItemUIList)
        {
            Destroy(item);
        }
        ItemUIList.Clear();

        // Restarting at 0 makes the first PlayRewardA call show the first item of dicItems.
        m_nCurItemIndex = 0;

        PlayRewardA();
    }

    public void PlayRewardA()
    {
        // Trace with 3 items: ShowReward shows item 0, and the next two taps show items 1 and 2.
        // The fourth tap builds the summary row and raises the index to 4. The fifth tap lands
        // here and closes the dialog.
        if (m_nCurItemIndex > dicItems.Count)
        {
            DeActive();
        }
        else if (m_nCurItemIndex == dicItems.Count)
        {
                // Tweeners are rewound before the row is built, so the replayed tween starts from
                // its beginning.
                UITweener[] components = m_UIInfo.m_GameObject_IconGet.GetComponents<UITweener>();
                foreach (UITweener tweener in components)
                {
                    if (null == tweener)
                        continue;
    
                    tweener.ResetToBeginning();
                }
            
                foreach (GameObject item in ItemUIList)
                {
                    Destroy(item);
                }
                ItemUIList.Clear();
    
                // The last single icon is removed so that only the summary row remains.
                Destroy(m_ItemObj);
                int nCount = dicItems.Count;
                // Half the row width. For 3 items: 0.5*3*100 + 0.5*2*10 = 160. The first center is
                // -160 + 50 = -110, and each step adds 110, giving -110, 0 and 110.
                float fAllItemW = 0.5f * nCount * nItemW + 0.5f * (nCount - 1) * nW;
                Vector3 vPos = new Vector3(-fAllItemW + nItemW / 2, 0, 0);

                GameObject itemIcon;
                foreach (var pair in dicItems)
                {
                    itemIcon = StaticMethod.CreateItemIcon(pair.Key, pair.Value, m_UIInfo.m_GameObject_IconGet, vPos);
                    vPos += new Vector3(nItemW + nW, 0, 0);
                    ItemUIList.Add(itemIcon);
                }
    
                StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_IconGet.transform, true);

                // Moves the index past Count, so the next tap closes the dialog.
                ++m_nCurItemIndex;
            }
        else
        {
            int nIndex = 0;
            // Finds the item at enumeration position m_nCurItemIndex. The break limits the advance
            // to one step per call.
            foreach (var pair in dicItems)
            {
                if (m_nCurItemIndex == nIndex)
                {
                    Destroy(m_ItemObj);
                    m_ItemObj = StaticMethod.CreateItemIcon(pair.Key, pair.Value, m_UIInfo.m_GameObject_IconGet, Vector3.zero);

                    ++m_nCurItemIndex;
                    break;
                }
                ++nIndex;
            }

            UITweener[] components = m_UIInfo.m_GameObject_IconGet.GetComponents<UITweener>();
            foreach (UITweener tweener in components)
            {
                if (null == tweener)
                    continue;

                tweener.ResetToBeginning();
            }

            // Both the icon tween and the shake tween replay for every single item.
            StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_IconGet.transform, true);			
			StaticMethod.SafePlayUITweener(m_UIInfo.m_GameObject_Shake.transform,true);
        }
    }

}
