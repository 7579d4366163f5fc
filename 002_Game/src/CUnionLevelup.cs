/*
 * Drives the union level-up panel. On activation it reads the saved pray choice and the union bit
 * flags, wires up the three pray options and the four reward boxes, and fills their labels from
 * the pray and union-level config tables. Union progress is drawn as consecutive segments between
 * the current level's thresholds, and each segment has its own slider and box; a sprite suffix of
 * 1, 2 or 3 marks a box as unreached, claimable or claimed. Choosing a pray option stores its type
 * in m_type and opens a confirm dialog; after a currency check the request goes to the server, and
 * SetPraySucess then marks the option, saves it to PlayerPrefs and shows the contribution reward.
 * In the union bit flag, bits 0 to 3 record claimed boxes and bit 4 records that a pray was made.
 */
using System.Collections;
using System.Collections.Generic;
using Game;
using UnityEngine;
using GameFramework;
class CUnionLevelup : UIBasePanel
{
    /// <summary>
    /// Entry i is {clickable box, box sprite} for progress threshold i, so box indices are 0-based,
    /// matching OnOpenPrize and UpdateGetRewardSucess.
    /// </summary>
    private List<GameObject[]> m_BoxList;
    /// <summary>
    /// Label i shows the value of threshold i.
    /// </summary>
    private List<UILabel> m_BoxLabelList;
    /// <summary>
    /// Entry i is {slider object, floating gain message} for progress segment i.
    /// </summary>
    private List<GameObject[]> m_SliderList;
    /// <summary>
    /// Entry i is {buy button, already-bought label} for pray type i+1, because pray types are
    /// 1-based.
    /// </summary>
    private List<GameObject[]> m_prayBtns;
    /// <summary>
    /// Selected pray type, from 1 to 3. OnAddData sets it, and OnSure, SetPraySucess,
    /// ShowContributionUI and OnCloseAddConfirm read it later.
    /// </summary>
    int m_type;
    /// <summary>
    /// Segment whose progress effect is being loaded. It is written before the asynchronous load
    /// and read in GetProgressEffCallBack.
    /// </summary>
    int sliderType;
    /// <summary>
    /// 1-based pray type restored from PlayerPrefs; 0 means no option is marked as bought.
    /// </summary>
    int prayIndex;
    public bool IsResetPray = false;//返回游戏重置宗门祈福按钮
    /// <summary>
    /// Base names for the box sprites; "1", "2" or "3" is appended for the unreached, claimable and
    /// claimed states. The last threshold's box uses boxSpriteName2.
    /// </summary>
    string boxSpriteName = "bigmap_yy_tips1000";
    string boxSpriteName2 = "bigmap_yy_tips1000";
    /// <summary>
    /// Resource name of the effect loaded when a segment gains progress.
    /// </summary>
    string prayProgressEff = "common_ui_nuqi_press";
    public CUnionLevelup(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower)
    {

    }
    /// <summary>
    /// Fetched with GetComponent on every access and returns null when the panel has no FrameObj,
    /// so every UI reference in this class depends on the frame existing.
    /// </summary>
    public UI_UnionLvUpUI UnionLvlUpInfo
    {
        get
        {
            if (FrameObj)
                return (FrameObj.GetComponent<UI_UnionLvUpUI>());
            return null;
        }
    }
    /// <summary>
    /// Lets the base activation finish first, then rebuilds the whole view.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        InitViewData();
    }
    /// <summary>
    /// Resets the restored pray index and empties the cached lists. InitViewData creates fresh
    /// lists on each activation. ClosePanel also calls this method.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        prayIndex = 0;
        
        if(m_BoxList.Count>0)
            m_BoxList.Clear();

        if (m_BoxLabelList.Count > 0)
            m_BoxLabelList.Clear();

        if (m_SliderList.Count > 0)
            m_SliderList.Clear();

        if (m_prayBtns.Count > 0)
            m_prayBtns.Clear();
    }
    /// <summary>
    /// Restores the pray state first, then resets buttons and sliders, fills the option texts and
    /// boxes, and ends with UpdateInfo, which computes progress on top of these defaults.
    /// </summary>
    void InitViewData()
    {
        // Same key that SetPraySucess writes: user ID, union ID and a hash constant joined as
        // strings, so each user and union pair keeps its own saved choice.
        string prayIndexKey = UnitySystemConf.SystemData.uID + UnitySystemConf.SystemData.m_UnionInfo.m_usID + JsonHashIDs.UnionPrizeFlag;
        if (PlayerPrefs.HasKey(prayIndexKey))
        {
            string index = PlayerPrefs.GetString(prayIndexKey);
            // The stored value has the form "type_serverTime", for example "2_<time>", which gives
            // prayIndex 2. Only the type part is read here. A value without an underscore leaves
            // prayIndex unchanged.
            string[] index_time = index.Split('_');
            if (index_time.Length > 1)
            {
                prayIndex = int.Parse(index_time[0]);
            }
        }
        bool isPray = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, 4);//当前是否祈福过
        // A saved choice counts only while bit 4 shows that a pray was made, so an older saved
        // entry does not mark a button.
        if (!isPray)
        {
            prayIndex = 0;
        }
        
        // IsResetPray, when set, drops the saved choice so every pray button is shown again.
        if (IsResetPray)
        {
            prayIndex = 0;
        }

        m_prayBtns = new List<GameObject[]>()
            {
                new GameObject[]{UnionLvlUpInfo.m_Button_Add0,UnionLvlUpInfo.m_Label_HadAdd0.gameObject},//购买按钮，已购买时显示
                new GameObject[]{UnionLvlUpInfo.m_Button_Add1,UnionLvlUpInfo.m_Label_HadAdd1.gameObject},//购买按钮，已购买时显示
                new GameObject[]{UnionLvlUpInfo.m_Button_Add2,UnionLvlUpInfo.m_Label_HadAdd2.gameObject},//购买按钮，已购买时显示

            };
        m_BoxList = new List<GameObject[]>()
        {
            new GameObject[]{UnionLvlUpInfo.m_Button_Point1,UnionLvlUpInfo.m_Sprite_Point1.gameObject},//宝箱容器节点，
            new GameObject[]{UnionLvlUpInfo.m_Button_Point2,UnionLvlUpInfo.m_Sprite_Point2.gameObject},//宝箱容器节点，
            new GameObject[]{UnionLvlUpInfo.m_Button_Point3,UnionLvlUpInfo.m_Sprite_Point3.gameObject},//宝箱容器节点，
            new GameObject[]{UnionLvlUpInfo.m_Button_Point4,UnionLvlUpInfo.m_Sprite_Point4.gameObject},//宝箱容器节点，
        };
        m_BoxLabelList = new List<UILabel>()
        {
            UnionLvlUpInfo.m_Label_Point1,
            UnionLvlUpInfo.m_Label_Point2,
            UnionLvlUpInfo.m_Label_Point3,
            UnionLvlUpInfo.m_Label_Point4,
        };

        m_SliderList = new List<GameObject[]>()
        {
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution1.gameObject,UnionLvlUpInfo.m_GetMessage1},//贡献1，数值显示文字
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution2.gameObject,UnionLvlUpInfo.m_GetMessage2},//贡献2，数值显示文字
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution3.gameObject,UnionLvlUpInfo.m_GetMessage3},//贡献3，数值显示文字
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution4.gameObject,UnionLvlUpInfo.m_GetMessage4},//贡献4，数值显示文字
            
        };
        
        // Listeners are assigned with "=", so repeated activations replace the handlers instead of
        // stacking them.
        UIEventListener.Get(UnionLvlUpInfo.m_Button_Close).onClick = ClosePanel;
        for (int i = 0; i < m_SliderList.Count; i++)
        {
            // Sliders are zeroed first, so segments beyond the level's thresholds stay empty after
            // SetProgressValue runs.
            m_SliderList[i][0].transform.GetComponent<UISlider>().value = 0;
        }
        // Every option starts as buyable with its bought label hidden. PrayInfoUI below overrides
        // this when a choice was restored.
        for (int i = 0; i < m_prayBtns.Count; i++)
        {
            UIEventListener.Get(m_prayBtns[i][0]).onClick = OnAddData;
            m_prayBtns[i][0].SetActive(true);
            m_prayBtns[i][1].SetActive(false);
        }
        if (prayIndex > 0)
            PrayInfoUI(prayIndex);

        // Config keys 1, 2 and 3 fill option slots 0, 1 and 2. Any other key is ignored.
        Dictionary<int,CData_UnionAddExp_Element> elementData = CData_UnionAddExp.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_UnionAddExp_Element> data in elementData)
        {
            if (data.Key == 1)
            {
                // The template text is split on "%d" markers and its pieces are put between
                // progress, union exp and union money, one per line. For example, "A%dB%dC%d"
                // splits into "A", "B", "C" and "", which gives "A<progress>\nB<exp>\nC<money>".
                string[] prayDataTitle = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec1").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (prayDataTitle.Length > 0) 
                {
                    UnionLvlUpInfo.m_Label_Add0.text = prayDataTitle[0] + data.Value.m_AddProgress+ "\n" + prayDataTitle[1] + data.Value.m_AddUnionExp+ "\n" + prayDataTitle[2] + data.Value.m_AddUnionMoney;
                }
                UnionLvlUpInfo.m_Label_AddPrice0.text = data.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec0.text = data.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle0.text = data.Value.m_Title;
            }
            else if (data.Key == 2)
            {
                string[] prayDataTitle = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec1").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (prayDataTitle.Length > 0)
                {
                     UnionLvlUpInfo.m_Label_Add1.text = prayDataTitle[0] + data.Value.m_AddProgress+ "\n" +prayDataTitle[1] + data.Value.m_AddUnionExp+ "\n" + prayDataTitle[2] + data.Value.m_AddUnionMoney;
                }
                UnionLvlUpInfo.m_Label_AddPrice1.text = data.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec1.text = data.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle1.text = data.Value.m_Title;
            }
            else if (data.Key == 3)
            {
                // Option 3 uses the "UnionConDec2" template, while options 1 and 2 share
                // "UnionConDec1".
                string[] prayDataTitle = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec2").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (prayDataTitle.Length > 0)
                {
                    UnionLvlUpInfo.m_Label_Add2.text = prayDataTitle[0] + data.Value.m_AddProgress+"\n"+ prayDataTitle[1] + data.Value.m_AddUnionExp+ "\n" + prayDataTitle[2] + data.Value.m_AddUnionMoney;
                }
                UnionLvlUpInfo.m_Label_AddPrice2.text = data.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec2.text = data.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle2.text = data.Value.m_Title;
            }
        }

        // Each threshold of the current union level makes its box clickable with the unreached
        // sprite. SetProgressValue later switches reached boxes to claimable or claimed.
        CData_UnionExp_Element unionExp = CData_UnionExp.GetInstance().GetValue_ByUnionLevel((int)UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (unionExp.GetError() == false)
        {
            int[] progressArr = unionExp.m_AddExpProgress;
            for (int i = 0; i < unionExp.m_AddExpProgress.Length; i++)
            {
                string boxSpriteNameType = boxSpriteName;
                if (i==progressArr.Length-1)
                {
                    boxSpriteNameType = boxSpriteName2;
                }

                m_BoxList[i][0].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(m_BoxList[i][0]).onClick = OnOpenPrize;
                m_BoxList[i][1].GetComponent<UISprite>().spriteName = boxSpriteNameType + "1";
            }

        }
        // Double-reward activity 5: its description is shown only when its multiple is not 1.
        CData_ActiveDouble_Element doubleData = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(5);
        if (doubleData.GetError() == false)
        {
            UnionLvlUpInfo.m_Label_DoubleMarkDec.text = doubleData.m_ActiveDes;
            UnionLvlUpInfo.m_Label_DoubleMarkDec.gameObject.SetActive(doubleData.m_Multiple == 1?false:true);
        }
        UpdateInfo();
    }
    //领取奖励后更新宝箱状态
    public void UpdateGetRewardSucess(int type)
    {
        // Bit `type` is set locally, so the next SetProgressValue also treats box `type` as
        // claimed. `type` is the 0-based box index.
        UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag = CTools.Instance().SetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, type);
        m_BoxList[type][0].GetComponent<BoxCollider>().enabled = false;
        string boxSpriteNameType = boxSpriteName;
        if(type== m_BoxList.Count-1)
            boxSpriteNameType = boxSpriteName2;
        m_BoxList[type][1].GetComponent<UISprite>().spriteName = boxSpriteNameType + "3";
    }
    /// <summary>
    /// Refreshes the contribution total and the progress display. Pass isUpdate as true after a
    /// gain to play the segment effects.
    /// </summary>
    public void UpdateInfo(bool isUpdate = false)
    {
        UnionLvlUpInfo.m_Label_UnionContributionNum.text = UnitySystemConf.SystemData.m_iUnionMoney.ToString();
        SetProgressValue(isUpdate);
    }
    void SetProgressValue(bool isUpdate = false)
    {
        // Segment i covers progress from threshold i-1 up to threshold i, and the first segment
        // starts at 0.
        CData_UnionExp_Element unionExp = CData_UnionExp.GetInstance().GetValue_ByUnionLevel((int)UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (unionExp.GetError() == false)
        {
            int[] progressArr = unionExp.m_AddExpProgress;
            for (int i = 0; i < unionExp.m_AddExpProgress.Length; i++)
            {
                float progressMax = 1;
                // Example with thresholds [100, 250, 400, 600] and progress 300: segment 0 gives
                // 300/100, segment 1 gives 200/150, segment 2 gives 50/150, and segment 3 gives
                // -100, which is clamped to 0.
                float nowProgress = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress;
                if (i > 0)
                {
                    nowProgress -= progressArr[i-1];
                    progressMax = progressArr[i] - progressArr[i - 1];
                }
                else
                {
                    progressMax = progressArr[0];
                }
                // A segment that has not started yet shows empty rather than a negative fill.
                if (nowProgress < 0)
                {
                    nowProgress = 0;
                }
                m_SliderList[i][0].transform.GetComponent<UISlider>().value = nowProgress / progressMax;
                // Only the segment that contains the current progress qualifies. In the example
                // above that is segment 2, because 50 is greater than 0 and no more than 150. At
                // exactly 250, segment 1 qualifies with 150 of 150, and segment 2 does not because
                // it has 0.
                if (isUpdate && nowProgress > 0 && nowProgress <= progressMax)//添加经验时滑块增加效果特效
                {
                    // Must be set before AddTaskLoad, because the callback reads it later to
                    // choose where the effect goes.
                    sliderType = i;
                    ResourceManager.Instance.AddTaskLoad(prayProgressEff, GetProgressEffCallBack);
                    GameObject getMesObj = m_SliderList[i][1].transform.gameObject;
                    if (getMesObj)
                    {
                        UILabel numLabel = null;

                        // Segments 0 to 2 use their own count label, and every later index uses
                        // the fourth one.
                        if (i == 0) {
                            numLabel = UnionLvlUpInfo.m_Label_ItemNum1;
                        }
                        else if (i == 1)
                        {
                            numLabel = UnionLvlUpInfo.m_Label_ItemNum2;
                        }
                        else if (i == 2)
                        {
                            numLabel = UnionLvlUpInfo.m_Label_ItemNum3;
                        }
                        else 
                        {
                            numLabel = UnionLvlUpInfo.m_Label_ItemNum4;
                        }
                        if (numLabel)
                        {
                            // Shows the progress inside the segment, not the amount just added.
                            numLabel.text = nowProgress.ToString();
                            TweenScale backScale = getMesObj.GetComponent<TweenScale>();
                            TweenPosition tweenPosition = getMesObj.GetComponent<TweenPosition>();
                            TweenAlpha backTweenAlpha = getMesObj.GetComponent<TweenAlpha>();
                            // The message object is shown even if one of its tweens is missing;
                            // the animation restarts only when all three tweens exist.
                            getMesObj.SetActive(true);
                            if (backScale != null && backTweenAlpha != null && tweenPosition != null)
                            {
                                backScale.ResetToBeginning();
                                backScale.PlayForward();
                                backTweenAlpha.ResetToBeginning();
                                backTweenAlpha.PlayForward();
                                tweenPosition.ResetToBeginning();
                                tweenPosition.PlayForward();
                            }
                        }
                    }
                }
                // Box labels show the absolute threshold values.
                m_BoxLabelList[i].text = progressArr[i].ToString();
                // Only reached thresholds change state here. Unreached boxes keep the sprite set
                // in InitViewData.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= progressArr[i])
                {
                    string boxSpriteNameType = boxSpriteName;
                    if (i == progressArr.Length-1)
                    {
                        boxSpriteNameType = boxSpriteName2;
                    }
                    // Bit i set means box i's reward was already taken, so its click is disabled.
                    // Otherwise the box shows as claimable.
                    bool isGetBoxPrize = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, i);
                    if (isGetBoxPrize)
                    {
                        m_BoxList[i][0].GetComponent<BoxCollider>().enabled = false;
                        m_BoxList[i][1].GetComponent<UISprite>().spriteName = boxSpriteNameType + "3";
                    }
                    else
                    {
                        m_BoxList[i][1].GetComponent<UISprite>().spriteName = boxSpriteNameType + "2";
                    }
                    
                }
            }

            // Shows the current progress against the final threshold, the maximum for this level.
            UnionLvlUpInfo.m_Label_ProcessNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress.ToString();
            UnionLvlUpInfo.m_Label_ProcessNum2.text = progressArr[progressArr.Length-1].ToString();
        }
    }

    //加载滑块特效回调
    private void GetProgressEffCallBack(Object obj)
    {
        // The load finishes later. A missing asset, or a panel closed in the meantime, means no
        // effect is created.
        if (obj == null)
            return;
        if (actived == false)
            return;
        
        GameObject eff = null;
        UISprite showAnchor = null;
        UnityEngine.GameObject needParent = null;
        eff = Object.Instantiate(obj) as GameObject;
        // The parent comes from sliderType when the callback runs, so the effect is placed on that
        // segment's box sprite. Indices 3 and above use the fourth box.
        if (sliderType == 0)
        {
            needParent = UnionLvlUpInfo.m_Sprite_Point1.gameObject;
            showAnchor = UnionLvlUpInfo.m_Sprite_Point1;
        }
        else if (sliderType == 1)
        {
            needParent = UnionLvlUpInfo.m_Sprite_Point2.gameObject;
            showAnchor = UnionLvlUpInfo.m_Sprite_Point2;
        }
        else if (sliderType == 2)
        {
            needParent = UnionLvlUpInfo.m_Sprite_Point3.gameObject;
            showAnchor = UnionLvlUpInfo.m_Sprite_Point3;
        }
        else
        {
            needParent = UnionLvlUpInfo.m_Sprite_Point4.gameObject;
            showAnchor = UnionLvlUpInfo.m_Sprite_Point4;
        }

        if (eff  && needParent!=null)
        {
            eff.SetActive(true);
            eff.transform.parent = needParent.transform;
            eff.transform.localPosition = Vector3.zero;
            if (showAnchor)
            {
                // Adjusts the effect's render order relative to the box sprite it sits on.
                ChangeRenderQueue.SetGoBeforeTarget(eff, showAnchor);
            }
        }
    }

    //打开相应奖励宝箱
    void OnOpenPrize(GameObject go)
    {
        // A button that matches none of the boxes falls back to index 0.
        int type = 0;
        if (go == UnionLvlUpInfo.m_Button_Point1)
        {
            type = 0;
        }
        else if (go == UnionLvlUpInfo.m_Button_Point2)
        {
            type = 1;
        }
        else if (go == UnionLvlUpInfo.m_Button_Point3)
        {
            type = 2;
        }
        else if (go == UnionLvlUpInfo.m_Button_Point4)
        {
            type = 3;
        }
        // Opens the daily award frame in union mode with the 0-based box index.
        TaskDailyAward.TaskData data;
        data.index = type;
        data.aType = TaskDailyAward.AwardType.AT_UNION;
        Mgr.UI.Active(FrameID.FRAME_TASKDAILYAWARD, data, true, eUIPrioType.Prio_Default);
    }
    void OnAddData(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo == null)
        {
            return;
        }
        // Bit 4 allows only one pray. A second attempt shows tip 126 and does not open the dialog.
        bool isPray = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, 4);//当前是否祈福过
        if (isPray)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 126);
            return;
        }
        // The shared confirm dialog opens first, and the branch below then shows only the
        // sub-panel for the clicked option.
        UnionLvlUpInfo.m_GameObject_AddConfirm.SetActive(true);
        UIEventListener.Get(UnionLvlUpInfo.m_Button_Confirm).onClick = OnSure;
        UIEventListener.Get(UnionLvlUpInfo.m_Button_CloseAddConfirm).onClick = OnCloseAddConfirm;

        if (go == UnionLvlUpInfo.m_Button_Add0)
        {
            // The pray type is 1-based here, matching the config keys and PrayInfoUI. The confirm
            // texts are copied from the labels that InitViewData filled.
            m_type = 1;
            UnionLvlUpInfo.m_GameObject_AddConfirm0.SetActive(true);
            UnionLvlUpInfo.m_GameObject_AddConfirm1.SetActive(false);
            UnionLvlUpInfo.m_GameObject_AddConfirm2.SetActive(false);
            UnionLvlUpInfo.m_Label_AddConfirm0.text = UnionLvlUpInfo.m_Label_Add0.text;
            UnionLvlUpInfo.m_Label_AddConfirmDec0.text = UnionLvlUpInfo.m_Label_AddDec0.text;
            UnionLvlUpInfo.m_Label_AddConfirmPrice0.text = UnionLvlUpInfo.m_Label_AddPrice0.text;
            UnionLvlUpInfo.m_Label_AddConfirmTitle0.text = UnionLvlUpInfo.m_Label_AddTitle0.text;
        }
        else if (go == UnionLvlUpInfo.m_Button_Add1)
        {
            m_type = 2;
            UnionLvlUpInfo.m_GameObject_AddConfirm1.SetActive(true);
            UnionLvlUpInfo.m_GameObject_AddConfirm0.SetActive(false);
            UnionLvlUpInfo.m_GameObject_AddConfirm2.SetActive(false);
            UnionLvlUpInfo.m_Label_AddConfirm1.text = UnionLvlUpInfo.m_Label_Add1.text;
            UnionLvlUpInfo.m_Label_AddConfirmDec1.text = UnionLvlUpInfo.m_Label_AddDec1.text;
            UnionLvlUpInfo.m_Label_AddConfirmPrice1.text = UnionLvlUpInfo.m_Label_AddPrice1.text;
            UnionLvlUpInfo.m_Label_AddConfirmTitle1.text = UnionLvlUpInfo.m_Label_AddTitle1.text;
        }
        else if (go == UnionLvlUpInfo.m_Button_Add2)
        {
            m_type = 3;
            UnionLvlUpInfo.m_GameObject_AddConfirm2.SetActive(true);
            UnionLvlUpInfo.m_GameObject_AddConfirm0.SetActive(false);
            UnionLvlUpInfo.m_GameObject_AddConfirm1.SetActive(false);
            UnionLvlUpInfo.m_Label_AddConfirm2.text = UnionLvlUpInfo.m_Label_Add2.text;
            UnionLvlUpInfo.m_Label_AddConfirmDec2.text = UnionLvlUpInfo.m_Label_AddDec2.text;
            UnionLvlUpInfo.m_Label_AddConfirmPrice2.text = UnionLvlUpInfo.m_Label_AddPrice2.text;
            UnionLvlUpInfo.m_Label_AddConfirmTitle2.text = UnionLvlUpInfo.m_Label_AddTitle2.text;
        }
        
    }
    void OnSure(GameObject go)
    {
        // If the config lookup fails, no balance check is made and the request is still sent.
        CData_UnionAddExp_Element unionAddExp = CData_UnionAddExp.GetInstance().GetValue_ByType(m_type);
        if (unionAddExp.GetError() == false)
        {
            // Currency ID 51 is checked against m_uiGold and ID 50 against m_uiDamond. A shortfall
            // opens the matching frame and sends nothing.
            if (unionAddExp.m_NeedMoneyID == 51)
            {
                if (UnitySystemConf.SystemData.m_uiGold < unionAddExp.m_NeedMoneyNum)
                {
                    Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
                    return;
                }
            }
            else if (unionAddExp.m_NeedMoneyID == 50)
            {
                if (UnitySystemConf.SystemData.m_uiDamond < unionAddExp.m_NeedMoneyNum)
                {
                    Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
                    return;
                }
            }
        }
        // Sends the chosen type to the server as a byte.
        CSMsgRequireGroupPray data = new CSMsgRequireGroupPray();
        data.ucType = (byte)m_type;
        object[] objparam = new object[] { data};
        AppInvoker.CallServer(1229, objparam);
    }
    public void SetPraySucess()//宗门祈福成功
    {
        // A successful pray clears the reset request, so the next activation restores the saved
        // choice again.
        IsResetPray = false;
        // Removes the level-up red point on the union build panel, but only if that panel is
        // currently active.
        CUnionBuild build = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        if (build != null && build.actived)
        {
            build.ShowLvlupBtnRedPoint(false);
        }
        PrayInfoUI(m_type);
        
        uint severTime = CTools.Instance().GetSeverTime();
        // Writes "type_serverTime" under the key that InitViewData reads. The choice survives
        // reopening the panel as long as bit 4 stays set.
        PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + UnitySystemConf.SystemData.m_UnionInfo.m_usID + JsonHashIDs.UnionPrizeFlag, m_type + "_" + severTime);//祈福结果写入本地存储
        OnCloseAddConfirm(null);
        // The reward popup coroutine runs on Mgr.Instance.
        Mgr.Instance.StartCoroutine(ShowContributionUI());
    }
    IEnumerator ShowContributionUI()//贡献相关处理
    {
        // Waits one second, then shows the reward popup with the union money granted by the chosen
        // type.
        yield return new WaitForSeconds(1);
        UnionLvlUpInfo.m_GameObject_RewardDrop.SetActive(true);
        Dictionary<int, CData_UnionAddExp_Element> elementData = CData_UnionAddExp.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_UnionAddExp_Element> data in elementData)
        {
            if (data.Key == m_type)
            {
                UnionLvlUpInfo.m_ItemNum.text = data.Value.m_AddUnionMoney.ToString();
            }
        }
        UIEventListener.Get(UnionLvlUpInfo.m_ButtonReward_Confirm).onClick = OnClickConfirm;
    }
    void OnClickConfirm(GameObject go)
    {
        UnionLvlUpInfo.m_GameObject_RewardDrop.SetActive(false);
    }
    /// <summary>
    /// Takes the 1-based pray type. Every buy button is hidden, and only the label for index-1 is
    /// shown. An index outside 1 to 3 hides all buttons and all labels.
    /// </summary>
    private void PrayInfoUI(int index)
    {
        for (int i = 0; i < m_prayBtns.Count; i++)
        {
            if ((index - 1) == i)
            {
                m_prayBtns[i][0].SetActive(false);
                m_prayBtns[i][1].SetActive(true);
            }
            else
            {
                m_prayBtns[i][0].SetActive(false);
                m_prayBtns[i][1].SetActive(false);
            }
        }
    }

    void OnCloseAddConfirm(GameObject go)
    {
        UnionLvlUpInfo.m_GameObject_AddConfirm.SetActive(false);
        // Any m_type other than 1 or 2, including the initial 0, hides the third sub-panel.
        if (m_type == 1)
            UnionLvlUpInfo.m_GameObject_AddConfirm0.SetActive(false);
        else if (m_type == 2)
            UnionLvlUpInfo.m_GameObject_AddConfirm1.SetActive(false);
        else
            UnionLvlUpInfo.m_GameObject_AddConfirm2.SetActive(false);
    }
    void ClosePanel(GameObject go)
    {
        // After the panel deactivates, the union build panel refreshes its info if it is active.
        DeActive();
        CUnionBuild build = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        if (build != null && build.actived)
        {
            build.UpdateBuildInfo();
        }
    }
}


/// <summary>
/// Plain data record for one ranked entry: the player's account and avatar fields, union identity
/// and level, and base and extra battle points. It has no behaviour.
/// </summary>
public class PoolUnionPointTopTen
{
    public uint m_uiAccountID;//账号ID
    public string m_szSrcName;//名字

    public byte m_ucLevel;//等级

    public byte m_ucVIPLv;//vip等级

    public byte m_ucHeadID;//头像ID

    public byte m_ucFrameID;//头像框ID

    public byte m_ucQuality;//头像品质

    public uint m_uiGroupID;//宗门ID
    public string m_strGroupName;//宗门名称

    public byte m_ucIcon;//宗门标志

    public byte m_ucGroupLevel;//宗门等级
    public ushort m_usGroupBattleBasePoint;//军团战基础积分
    public int m_iGBattleExtraPoint;//额外积分
}
