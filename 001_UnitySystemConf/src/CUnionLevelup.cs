/*
 * Drives the union prayer and contribution-progress panel. InitViewData builds four parallel
 * widget lists (three prayer buttons with their done labels, four reward boxes, four box labels,
 * four progress segments) and fills them from union state, the level's progress thresholds and a
 * locally saved prayer record. Clicking a prayer button stores the chosen type in m_type, shows a
 * confirmation dialog, and OnSure checks currency before sending the request. SetPraySucess
 * applies the success side: it marks the chosen button, saves the record that the next
 * InitViewData reads back, and shows a delayed reward popup. UpdateInfo and UpdateGetRewardSucess
 * refresh the progress bars and box states from the shared union bit flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;


/// <summary>
/// Panel controller whose widgets are reached through the UI_UnionLvUpUI component on its frame;
/// every list field below is rebuilt on each activation and cleared in DeActive.
/// </summary>
internal class CUnionLevelup : UIBasePanel
{

    /// <summary>
    /// Returns null while the frame object does not exist and otherwise looks the component up
    /// again on each access, so every UnionLvlUpInfo use below depends on the frame being loaded.
    /// </summary>
    public UI_UnionLvUpUI UnionLvlUpInfo { get { if(FrameObj == null) return null; return FrameObj.GetComponent<UI_UnionLvUpUI>(); } }

    /// <summary>
    /// One entry per reward box: [0] is the clickable button and [1] is the sprite whose name
    /// suffix encodes the box state.
    /// </summary>
    List<GameObject[]> m_BoxList;
    List<UILabel> m_BoxLabelList;
    /// <summary>
    /// One entry per progress segment: [0] holds the UISlider and [1] the floating number shown
    /// when a segment gains progress; index i lines up with m_BoxList and m_BoxLabelList.
    /// </summary>
    List<GameObject[]> m_SliderList;
    /// <summary>
    /// One entry per prayer option: [0] is the button and [1] is the label shown once that option
    /// has been used.
    /// </summary>
    List<GameObject[]> m_prayBtns;
    /// <summary>
    /// Prayer type picked in OnAddData; it is read later by OnSure, SetPraySucess,
    /// ShowContributionUI and OnCloseAddConfirm, so it must stay unchanged while the dialog is
    /// open.
    /// </summary>
    int m_type = 0;
    /// <summary>
    /// Base sprite name for the boxes; "1", "2" or "3" is appended for the not-reached, claimable
    /// and claimed states.
    /// </summary>
    string boxSpriteName = "bigmap_yy_tips1000";
    string boxSpriteName2 = "bigmap_yy_tips1000";
    /// <summary>
    /// Segment index written by SetProgressValue and read when the effect finishes loading, so the
    /// callback uses whatever value was written last.
    /// </summary>
    int sliderType = 0;
    string prayProgressEff = "common_ui_nuqi_press";
    /// <summary>
    /// When true, the next InitViewData ignores the saved prayer record; SetPraySucess sets it back
    /// to false.
    /// </summary>
    public bool IsResetPray = false;
    /// <summary>
    /// One-based prayer option restored from PlayerPrefs; 0 means no option is marked as used.
    /// </summary>
    int prayIndex = 0;

    public CUnionLevelup(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {

    }


    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Widgets are bound only after the base activation finishes, because UnionLvlUpInfo is
        // null until the frame object exists.
        InitViewData();
    }

    public override void DeActive()
    {
        base.DeActive();
        // Resetting here and clearing the lists means a reopened panel depends entirely on
        // InitViewData to rebuild its state.
        prayIndex = 0;

        if (m_BoxList.Count > 0)
        {
            m_BoxList.Clear();
        }
        if( m_BoxLabelList.Count > 0)
        {
            m_BoxLabelList.Clear();
        }
        if (m_SliderList.Count > 0)
        {
            m_SliderList.Clear();
        }
        if(m_prayBtns.Count > 0)
        {
            m_prayBtns.Clear();
        }
        
    }

    void InitViewData()
    {
        string prayStr;
        // The key combines the player id, the union id and a flag id, so each player keeps a
        // separate record for each union.
        if(PlayerPrefs.HasKey(UnitySystemConf.SystemData.uID + UnitySystemConf.SystemData.m_UnionInfo.m_usID + JsonHashIDs.UnionPrizeFlag))
        {
            prayStr = PlayerPrefs.GetString(UnitySystemConf.SystemData.uID + UnitySystemConf.SystemData.m_UnionInfo.m_usID + JsonHashIDs.UnionPrizeFlag);
            // The saved value has the form "type_serverTime" as written by SetPraySucess; for
            // example, "2_1234" yields prayIndex 2. A value without an underscore leaves prayIndex
            // at 0.
            string[] reqStr = prayStr.Split('_');
            if(reqStr.Length > 1)
            {
                prayIndex = int.Parse(reqStr[0]);
            }

        }
        // The saved index is trusted only while the union's Pray bit is set, so an old record does
        // not mark a button when the union flags say no prayer has been made.
        bool IsPray = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, (byte)Enum_UnionBanquet_Type.Pray);
        if (IsPray == false)
            prayIndex = 0;
        if (IsResetPray)
            prayIndex = 0;

        
        
        //祈福按键
        m_prayBtns = new List<GameObject[]>()
        {
            new GameObject[]{UnionLvlUpInfo.m_Button_Add0, UnionLvlUpInfo.m_Label_HadAdd0.gameObject},
            new GameObject[]{UnionLvlUpInfo.m_Button_Add1, UnionLvlUpInfo.m_Label_HadAdd1.gameObject},
            new GameObject[]{UnionLvlUpInfo.m_Button_Add2, UnionLvlUpInfo.m_Label_HadAdd2.gameObject},
        };

        //宝箱
        m_BoxList = new List<GameObject[]>()
        {
            new GameObject[]{UnionLvlUpInfo.m_Button_Point1, UnionLvlUpInfo.m_Sprite_Point1.gameObject},
            new GameObject[]{UnionLvlUpInfo.m_Button_Point2, UnionLvlUpInfo.m_Sprite_Point2.gameObject},
            new GameObject[]{UnionLvlUpInfo.m_Button_Point3, UnionLvlUpInfo.m_Sprite_Point3.gameObject},
            new GameObject[]{UnionLvlUpInfo.m_Button_Point4, UnionLvlUpInfo.m_Sprite_Point4.gameObject}
        };

        m_BoxLabelList = new List<UILabel>()
        {
            UnionLvlUpInfo.m_Label_Point1,
            UnionLvlUpInfo.m_Label_Point2,
            UnionLvlUpInfo.m_Label_Point3,
            UnionLvlUpInfo.m_Label_Point4
        };


        m_SliderList = new List<GameObject[]>()
        {
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution1.gameObject, UnionLvlUpInfo.m_GetMessage1 },
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution2.gameObject, UnionLvlUpInfo.m_GetMessage2 },
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution3.gameObject, UnionLvlUpInfo.m_GetMessage3 },
            new GameObject[]{UnionLvlUpInfo.m_UnionContribution4.gameObject, UnionLvlUpInfo.m_GetMessage4 }
        };


        UIEventListener.Get(UnionLvlUpInfo.m_Button_Close).onClick = ClosePanel;

        //初始化页面
        for (int i = 0; i < m_SliderList.Count; i++)
        {
            // Sliders start at zero so that segments beyond the level's threshold count show
            // nothing; SetProgressValue then fills the ones that apply.
            m_SliderList[i][0].transform.GetComponent<UISlider>().value = 0;
        }

        for (int i = 0; i < m_prayBtns.Count; i++)
        {
            // All buttons are first reset to clickable with their done labels hidden; PrayInfoUI
            // below overrides this when a prayer has already been made.
            UIEventListener.Get(m_prayBtns[i][0]).onClick = OnAddData;
            m_prayBtns[i][0].SetActive(true);
            m_prayBtns[i][1].SetActive(false);
        }

        if(prayIndex > 0)
        {
            PrayInfoUI(prayIndex);
        }

        Dictionary<int, CData_UnionAddExp_Element> dicType;
        // Rows keyed 1, 2 and 3 fill the three prayer cards; rows with other keys are ignored.
        dicType = CData_UnionAddExp.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_UnionAddExp_Element> kv in dicType)
        {
            if (kv.Key == 1)
            {
                // The template text is split at each "%d", and the values are placed after the
                // pieces. For example, "A%dB%dC%d" splits into "A", "B", "C" and "" and renders
                // "A<progress>\nB<exp>\nC<money>".
                string[] dicDesc = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec1").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (dicDesc.Length > 0)
                {
                    UnionLvlUpInfo.m_Label_Add0.text = dicDesc[0] + kv.Value.m_AddProgress + "\n" + dicDesc[1] + kv.Value.m_AddUnionExp + "\n" + dicDesc[2] + kv.Value.m_AddUnionMoney;
                }

                UnionLvlUpInfo.m_Label_AddPrice0.text = kv.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec0.text = kv.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle0.text = kv.Value.m_Title;

            }
            else if (kv.Key == 2)
            {
                string[] dicDesc = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec1").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (dicDesc.Length > 0)
                {
                    UnionLvlUpInfo.m_Label_Add1.text = dicDesc[0] + kv.Value.m_AddProgress + "\n" + dicDesc[1] + kv.Value.m_AddUnionExp + "\n" + dicDesc[2] + kv.Value.m_AddUnionMoney;
                }

                UnionLvlUpInfo.m_Label_AddPrice1.text = kv.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec1.text = kv.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle1.text = kv.Value.m_Title;

            }
            else if (kv.Key == 3)
            {
                // The third card uses a different template, UnionConDec2, while cards one and two
                // share UnionConDec1.
                string[] dicDesc = DataHelper.GetValue_ByIndex_AttributeName("UnionConDec2").m_Name.Split(new string[] { "%d" }, System.StringSplitOptions.None);
                if (dicDesc.Length > 0)
                {
                    UnionLvlUpInfo.m_Label_Add2.text = dicDesc[0] + kv.Value.m_AddProgress + "\n" + dicDesc[1] + kv.Value.m_AddUnionExp + "\n" + dicDesc[2] + kv.Value.m_AddUnionMoney;
                }

                UnionLvlUpInfo.m_Label_AddPrice2.text = kv.Value.m_NeedMoneyNum.ToString();
                UnionLvlUpInfo.m_Label_AddDec2.text = kv.Value.m_Describe;
                UnionLvlUpInfo.m_Label_AddTitle2.text = kv.Value.m_Title;
            }
        }

        // Thresholds come from the row for the union's current level; if the lookup reports an
        // error, the boxes keep their prefab state.
        CData_UnionExp_Element DataElementUnion = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!DataElementUnion.GetError())
        {
            int[] AddExpProgress = DataElementUnion.m_AddExpProgress;
            // Box i reads m_BoxList[i], which holds four entries, so a level's threshold array
            // must have at most four values.
            for (int i = 0; i < DataElementUnion.m_AddExpProgress.Length; i++)
            {
                string boxSpriteName = this.boxSpriteName;
                // The last threshold's box takes its sprite from the second base name.
                if (i == AddExpProgress.Length - 1)
                    boxSpriteName = this.boxSpriteName2;

                m_BoxList[i][0].GetComponent<BoxCollider>().enabled = true;
                UIEventListener.Get(m_BoxList[i][0]).onClick = OnOpenPrize;

                // Every reachable box starts in state "1"; SetProgressValue, called through
                // UpdateInfo below, upgrades it to "2" or "3".
                m_BoxList[i][1].GetComponent<UISprite>().spriteName = boxSpriteName + "1"; ;
            }
        }

        // Active-double row 5 supplies the bonus notice, which is shown only when its multiplier
        // differs from 1.
        CData_ActiveDouble_Element active = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(5);
        if(!active.GetError())
        {
            UnionLvlUpInfo.m_Label_DoubleMarkDec.text = active.m_ActiveDes;
            UnionLvlUpInfo.m_Label_DoubleMarkDec.gameObject.SetActive(active.m_Multiple != 1);
        }

        // Called without isUpdate, so opening the panel fills the bars without playing the
        // progress effect.
        UpdateInfo();
    }


    /// <summary>
    /// type is both the box index and the bit number in the union flag word, and the same word also
    /// holds the Pray bit.
    /// </summary>
    public void UpdateGetRewardSucess(int type)
    {
        // Setting the bit locally lets later SetProgressValue calls see the box as claimed without
        // another read.
        UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag 
            = CTools.Instance().SetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, (byte)type);

        m_BoxList[type][0].GetComponent<BoxCollider>().enabled = false;
        string boxSpriteName = this.boxSpriteName;
        // The last box uses the second base name, matching InitViewData and SetProgressValue.
        if (type == m_BoxList.Count - 1)
            boxSpriteName = this.boxSpriteName2;

        m_BoxList[type][1].GetComponent<UISprite>().spriteName = boxSpriteName + "3"; ;
    }

    public void UpdateInfo(bool isUpdate = false)
    {
        UnionLvlUpInfo.m_Label_UnionContributionNum.text = UnitySystemConf.SystemData.m_iUnionMoney.ToString();
        // isUpdate is passed through and decides whether the gain effect and floating number play.
        SetProgressValue(isUpdate);
    }

    void SetProgressValue( bool isUpdate = false )
    {
        CData_UnionExp_Element DataElementUnion = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(UnitySystemConf.SystemData.m_UnionInfo.m_ucLevel);
        if (!DataElementUnion.GetError())
        {
            int[] AddExpProgress = DataElementUnion.m_AddExpProgress;
            // Each segment i covers progress from thresholds[i-1] up to thresholds[i], and its
            // slider value is the share of that range already filled. With thresholds
            // {100,300,600,1000} and progress 450, the values are 4.5, 1.75, 0.5 and 0, because
            // the last segment is negative and is raised to zero.
            for (int i = 0; i < DataElementUnion.m_AddExpProgress.Length; i++)
            {
                float fNum = 1.0f;
                float segmentProgress = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress;
                if (i > 0)
                {
                    segmentProgress -= AddExpProgress[i - 1];
                    fNum = AddExpProgress[i] - AddExpProgress[i - 1];
                }
                else
                {
                    fNum = AddExpProgress[0];
                }

                // Only the lower bound is clamped; segments that are already passed get values
                // above 1.
                if (segmentProgress < 0)
                    segmentProgress = 0;

                m_SliderList[i][0].transform.GetComponent<UISlider>().value = segmentProgress / fNum;


                // Only the segment whose range contains the progress plays the effect. In the
                // example above that is segment 2 (150 of 300); segments 0 and 1 are past their
                // range and segment 3 has zero.
                if (isUpdate && segmentProgress > 0 && segmentProgress <= fNum)
                {
                    sliderType = i;
                    // The effect loads asynchronously, and GetProgressEffCallBack later attaches
                    // it to the box picked by sliderType.
                    Game.ResourceManager.Instance.AddTaskLoad(prayProgressEff, GetProgressEffCallBack);

                    GameObject go = m_SliderList[i][1].transform.gameObject;

                    if (go)
                    {
                        UILabel label = null;
                        if (i == 0)
                        {
                            label = UnionLvlUpInfo.m_Label_ItemNum1;
                        }
                        else if (i == 1)
                        {
                            label = UnionLvlUpInfo.m_Label_ItemNum2;
                        }
                        else if (i == 2)
                        {
                            label = UnionLvlUpInfo.m_Label_ItemNum3;
                        }
                        else
                        {
                            label = UnionLvlUpInfo.m_Label_ItemNum4;
                        }
                        if (label)
                        {
                            // The floating label shows progress inside the segment, which is 150
                            // in the example, not the union total.
                            label.text = segmentProgress.ToString();
                            TweenScale scale = go.GetComponent<TweenScale>();
                            TweenPosition pos = go.GetComponent<TweenPosition>();
                            TweenAlpha alpha = go.GetComponent<TweenAlpha>();

                            go.SetActive(true);
                            // The tweens replay from the start only when all three are present;
                            // otherwise the label is just shown.
                            if (scale != null && alpha != null && pos != null)
                            {
                                scale.ResetToBeginning();
                                scale.PlayForward();

                                alpha.ResetToBeginning();
                                alpha.PlayForward();

                                pos.ResetToBeginning();
                                pos.PlayForward();
                            }
                        }
                    }
                }

                

                m_BoxLabelList[i].text = AddExpProgress[i].ToString();
                // Boxes are compared with the union total, not the segment value, to decide
                // whether they are unlocked.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_usProgress >= AddExpProgress[i] )
                {
                    string boxSpriteName = this.boxSpriteName;
                    if (i == AddExpProgress.Length - 1)
                        boxSpriteName = this.boxSpriteName2;

                    // Bit i of the union flag word marks box i as claimed; this is the bit that
                    // UpdateGetRewardSucess sets.
                    bool isGot = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, (byte)i);
                    if (isGot )
                    {
                        //领取过
                        m_BoxList[i][0].GetComponent<BoxCollider>().enabled = false;

                        m_BoxList[i][1].GetComponent<UISprite>().spriteName = boxSpriteName + "3"; ;
                    }
                    else
                    {
                        //可领取
                        m_BoxList[i][1].GetComponent<UISprite>().spriteName =boxSpriteName + "2"; ;
                    }
                }
            }

            // The two labels show the union's current total progress and the final threshold.
            UnionLvlUpInfo.m_Label_ProcessNum1.text = UnitySystemConf.SystemData.m_UnionInfo.m_usProgress.ToString();
            UnionLvlUpInfo.m_Label_ProcessNum2.text = AddExpProgress[AddExpProgress.Length - 1].ToString();

        }
    }

    void GetProgressEffCallBack(UnityEngine.Object effectPrefab)
    {
        // The effect is dropped if loading failed or the panel was closed before loading finished.
        if (effectPrefab == null)
            return;

        if (!actived)
            return;

        GameObject NewGo = null;
        UISprite slider_box = null;
        GameObject slider = null;
        NewGo = UnityEngine.Object.Instantiate(effectPrefab) as GameObject;


        // Segment indices are matched against the slider enum, and any value not matched falls
        // through to the fourth box.
        if (sliderType == (int)Enum_UnionLvlUpSlider_Type.slider1Type)
        {
            slider = UnionLvlUpInfo.m_Sprite_Point1.gameObject;
            slider_box = UnionLvlUpInfo.m_Sprite_Point1;
        } else if (sliderType == (int)Enum_UnionLvlUpSlider_Type.slider2Type)
        {
            slider = UnionLvlUpInfo.m_Sprite_Point2.gameObject;
            slider_box = UnionLvlUpInfo.m_Sprite_Point2;
        } else if (sliderType == (int)Enum_UnionLvlUpSlider_Type.slider3Type)
        {
            slider = UnionLvlUpInfo.m_Sprite_Point3.gameObject;
            slider_box = UnionLvlUpInfo.m_Sprite_Point3;
        }
        else
        {
            slider = UnionLvlUpInfo.m_Sprite_Point4.gameObject;
            slider_box = UnionLvlUpInfo.m_Sprite_Point4;
        }
        if (NewGo && slider != null)
        {
            NewGo.SetActive(true);
            // The effect is parented to the box sprite at its origin and drawn in front of that
            // sprite.
            NewGo.transform.parent = slider.transform;
            NewGo.transform.localPosition = Vector3.zero;

            if (slider_box)
            {
                ChangeRenderQueue.SetGoBeforeTarget(NewGo, slider_box);
            }
        }
    }

    void OnOpenPrize( GameObject go )
    {

        TaskDailyAward.TaskData data;
        int index = 0;
        // A button that matches none of the four leaves index at 0, which opens the first box.
        if (go == UnionLvlUpInfo.m_Button_Point1)
        {
            index = 0;
        } else if (go == UnionLvlUpInfo.m_Button_Point2)
        {
            index = 1;
        } else if (go == UnionLvlUpInfo.m_Button_Point3)
        {
            index = 2;
        }
        else if (go == UnionLvlUpInfo.m_Button_Point4)
        {
            index = 3;
        }

        data.index = index;
        data.aType = TaskDailyAward.AwardType.AT_UNION;

        // The award frame receives the box index and the union award type.
        Mgr.UI.Active(FrameID.FRAME_TASKDAILYAWARD, data);

    }

    void OnAddData(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_UnionInfo == null)
        {
            return;
        }
        // Only one prayer is allowed while the Pray bit is set; a second click shows message tip
        // 126 instead of the dialog.
        bool IsPray = CTools.Instance().GetBitFlag_UInt32(UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag, (byte)Enum_UnionBanquet_Type.Pray);
        if(IsPray)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 126, null);
            return;
        }
        
        UnionLvlUpInfo.m_GameObject_AddConfirm.SetActive(true);
        // Handlers are assigned with "=", so rebinding on every open replaces the previous handler
        // instead of adding another one.
        UIEventListener.Get(UnionLvlUpInfo.m_Button_Confirm).onClick = OnSure;
        UIEventListener.Get(UnionLvlUpInfo.m_Button_CloseAddConfirm).onClick = OnCloseAddConfirm;

        if (go == UnionLvlUpInfo.m_Button_Add0)
        {
            // Each branch records the type, shows only its own sub-panel and copies the card's
            // texts into the dialog.
            m_type = (int)Enum_UnionLvlUp_Type.LvlUp1;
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
            m_type = (int)Enum_UnionLvlUp_Type.LvlUp2;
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
            m_type = (int)Enum_UnionLvlUp_Type.LvlUp3;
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
        // The cost check covers only gold and diamonds. A row with another currency, or a lookup
        // that reports an error, sends the request with no check.
        CData_UnionAddExp_Element dataElement = CData_UnionAddExp.GetInstance().GetValue_ByType(m_type);
        if (!dataElement.GetError())
        {
            if (dataElement.m_NeedMoneyID == (uint)Enum_GameMoney_Type.GameGold)
            {
                if (UnitySystemConf.SystemData.m_uiGold < dataElement.m_NeedMoneyNum)
                {
                    // Gold shortfall opens the item-source frame, while diamond shortfall opens
                    // the recharge prompt; both stop before the request.
                    Mgr.UI.Active(FrameID.FRAME_ITEMFROM, (int)Enum_GameMoney_Type.GameGold);
                    return;
                }
            }
            else if (dataElement.m_NeedMoneyID == (uint)Enum_GameMoney_Type.GameDamondLk)
            {
                if (UnitySystemConf.SystemData.m_uiDamond < dataElement.m_NeedMoneyNum)
                {
                    Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
                    return;
                }
            }
        }

        CSMsgRequireGroupPray _msg = new CSMsgRequireGroupPray();
        // The type goes to the server as one byte. Nothing here changes the UI, because the
        // success-side updates live in SetPraySucess.
        _msg.ucType = (Byte)m_type;
        object[] param_ = new object[] { _msg};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_PRAY, param_);
    }

    //发送祈福成功
    public void SetPraySucess()
    {
        IsResetPray = false;
        // The build panel's level-up red dot is cleared only if that panel is currently active.
        CUnionBuild unionBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);

        if (unionBuild != null && unionBuild.actived)
        {
            unionBuild.ShowLvlupBtnRedPoint(false);
        }
        // m_type is the one-based prayer type, so PrayInfoUI marks the matching button as used.
        PrayInfoUI(m_type);
        uint serverTime = CTools.Instance().GetSeverTime();
        // This writes the "type_serverTime" record that InitViewData parses, so the used button
        // stays marked after the panel is reopened.
        PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + UnitySystemConf.SystemData.m_UnionInfo.m_usID + JsonHashIDs.UnionPrizeFlag, m_type + "_" + serverTime);
        OnCloseAddConfirm(null);

        // The coroutine runs on the global manager rather than the panel, so it keeps running
        // after this call returns.
        Mgr.Instance.StartCoroutine(ShowContributionUI());
     

    }

    IEnumerator ShowContributionUI()
    {
        // The reward popup appears one second after the prayer succeeds.
        yield return new WaitForSeconds(1f);// time 等待时间(单位：秒)

        UnionLvlUpInfo.m_GameObject_RewardDrop.SetActive(true);

        Dictionary<int, CData_UnionAddExp_Element> dicType;
        dicType = CData_UnionAddExp.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_UnionAddExp_Element> kv in dicType)
        {
            // The row whose key equals m_type supplies the union money amount shown in the popup.
            if (kv.Key == m_type)
            {
                UnionLvlUpInfo.m_ItemNum.text = kv.Value.m_AddUnionMoney.ToString();
            }
        }

        UIEventListener.Get(UnionLvlUpInfo.m_ButtonReward_Confirm).onClick = OnClickConfirm;
    }

    void OnClickConfirm(GameObject go)
    {
        UnionLvlUpInfo.m_GameObject_RewardDrop.SetActive(false);
    }
   

    //index 为Enum_UnionLvlUp_Type
    void PrayInfoUI(int index)
    {
        for (int i = 0; i < m_prayBtns.Count; i++)
        {
            // index is one-based, so an index of 1 shows the done label of button 0. Every other
            // button is hidden, which means no prayer can be chosen once one is marked.
            if (index - 1 == i)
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
        // Any m_type other than the first two hides the third sub-panel.
        if (m_type == (int)Enum_UnionLvlUp_Type.LvlUp1)
        {
            UnionLvlUpInfo.m_GameObject_AddConfirm0.SetActive(false);
        }
        else if (m_type == (int)Enum_UnionLvlUp_Type.LvlUp2)
        {
            UnionLvlUpInfo.m_GameObject_AddConfirm1.SetActive(false);
        }
        else
        {
            UnionLvlUpInfo.m_GameObject_AddConfirm2.SetActive(false);
        }
    }

    void ClosePanel(GameObject go)
    {
        // After the panel is deactivated, an open build panel is told to refresh its building
        // info.
        DeActive();
        CUnionBuild unionBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);

        if (unionBuild != null && unionBuild.actived)
        {
            unionBuild.UpdateBuildInfo();
        }
    }
}
