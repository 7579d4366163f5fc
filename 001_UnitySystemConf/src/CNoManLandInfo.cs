/*
 * Shows the details of one NoManLand ectype entry. Active takes an index into
 * UnitySystemConf.SystemData.m_NomanlandEctypeInfo and copies that entry's ectype ID, score and
 * add-value ID into fields. ActiveComplete then runs ShowUI, which reads the ectype config for the
 * monster ID, model scale and description. ShowUI starts asynchronous loads for the monster model
 * and a ring effect, builds the reward icons and fills the labels. The load callbacks CreateModel
 * and CreateQualityEffect parent their instances under the model anchor, and dragging the rotate
 * sprite spins the model. OnBtnEnter closes the panel and opens hero selection for the ectype.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

/// <summary>
/// The fields are filled in two stages: Active sets the IDs from system data, then ShowUI sets
/// nMonsterID and fmodelSize from the ectype config. The model and effect fields stay null until
/// their loads complete.
/// </summary>
internal class CNoManLandInfo : UIBasePanel
{
    public UI_EctypeNoManLandInfoUI m_UIInfo;

    /// <summary>
    /// ……ID
    /// </summary>
    private int nMonsterID;

    /// <summary>
    /// ……ID
    /// </summary>
    private int nEctypeID;

    /// <summary>
    /// ……ID
    /// </summary>
    private int nScore;

    /// <summary>
    /// ÷Ù–‘µ˜’˚ID
    /// </summary>
    private int nAddValueID;

    /// <summary>
    /// ∑µªÿΩÁ√Ê±‡∫≈
    /// </summary>
    int nNoManLandIndex;

    /// <summary>
    /// πÈ”ÈµÿÕº–°π÷£¨¥”£¨–°π÷∂≥ ´◊÷¥Æ∂¡»°£¨∞¥’’÷˜ΩÁ√ÊµƒÃÿ ‚¥Û–° 
    /// </summary>
    float fmodelSize;

    GameObject m_model;
    GameObject m_effect_quality;

    /// <summary>
    /// Holds the reward icon objects returned by BaseGenerate.LoadGoods. ShowUI replaces the list
    /// and DeActive destroys its contents.
    /// </summary>
    private List<GameObject> _itemList = new List<GameObject>();

    public CNoManLandInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    #region UI∫Ø ˝

    public override void Active(object arg)
    {
        // arg must be a boxed int, or the cast throws InvalidCastException. An index at or past
        // the array length leaves the three IDs at their previous values (0 on first use). A
        // negative index passes the check and throws on the array access.
        nNoManLandIndex = (int)arg;
        if (nNoManLandIndex < UnitySystemConf.SystemData.m_NomanlandEctypeInfo.Length)
        {
            nEctypeID = (int)UnitySystemConf.SystemData.m_NomanlandEctypeInfo[nNoManLandIndex].m_uiEctypeId;
            nScore = (int)UnitySystemConf.SystemData.m_NomanlandEctypeInfo[nNoManLandIndex].m_uiScore;
            nAddValueID = (int)UnitySystemConf.SystemData.m_NomanlandEctypeInfo[nNoManLandIndex].m_ucAddValueID;
        }

        // The IDs are set before base.Active is called, so they are in place for anything the base
        // panel runs from it.
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // ShowUI runs on every activation, so the view reflects the index passed to the most
        // recent Active.
        InitMonsterCfg();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();

        foreach (GameObject go in _itemList)
        {
            GameObject.Destroy(go);
        }
        _itemList.Clear();

        // Nulling the model makes ShowUI request a fresh load next time, because it only loads
        // when m_model is null.
        GameObject.Destroy(m_model);
        m_model = null;
    }

    void Clear()
    {
    }

    public int GetAddVaLueID()
    {
        return nAddValueID;
    }
    #endregion

    #region UI≥ı ºªØ

    protected override void InitView()
    {
        base.InitView();

        // ShowUI and both load callbacks read widgets through m_UIInfo, so they depend on this
        // lookup having run.
        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandInfoUI>();

        UIEventListener.Get(m_UIInfo.m_Enter).onClick = OnBtnEnter;

        UIEventListener.Get(m_UIInfo.m_Close).onClick = OnBtnClose;
    }

    void OnBtnClose(GameObject go)
    {
        // Closing goes through DeActive, so the reward icons and the model are destroyed each time
        // the panel is closed.
        DeActive();
    }
    #endregion

    public void InitMonsterCfg()
    {
    }

    /// <summary>
    /// ≥ı ºªØπ÷ŒÔ≈‰÷√£¨ π÷£¨œ‘ æµÿÕº
    /// </summary>
    public void ShowUI()
    {
        string descript = string.Empty;
        // Only ectypes whose difficulty is 27 are parsed for the monster setup. For any other
        // ectype, nMonsterID and fmodelSize keep their earlier values and descript stays empty.
        CData_EctypeCfg_Element ectypeData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
        if ((ectypeData.GetError() == false) && (ectypeData.m_EctypeDifficulty == 27))
        {
            // Splitting on both '=' and '>' turns a "=>" separator into an empty middle element,
            // which is why index 2 is read as the description. Example: "1203;1.5=>Text/nMore"
            // gives ["1203;1.5", "", "Text/nMore"], so nMonsterID becomes 1203, fmodelSize becomes
            // 1.5 and the description has two lines.
            string[] strArr = ectypeData.m_EctypeGroupDescript.Split(new char[] { '=', '>' });
            if (strArr.Length >= 3)
            {
                //ΩÁ√Ê◊¯œ¬Ω«π÷ŒÔ≈‰÷√£¨¥”£¨ ˝◊÷∫ÕµÿÕºµƒ≈‰÷√÷–∂¡»°
                string[] strNumArr = strArr[0].Split(new char[] { ';' });
                if (strNumArr.Length >= 2)
                {
                    // int.Parse and float.Parse throw on malformed config. float.Parse reads
                    // '.' as the decimal separator on every device.
                    nMonsterID = int.Parse(strNumArr[0]);
                    fmodelSize = float.Parse(strNumArr[1], System.Globalization.CultureInfo.InvariantCulture);
                }

                // Each literal two-character sequence /n in the config text becomes a real line
                // break.
                descript = strArr[2].Replace("/n", "\n");
            }
        }

        CData_Monster_Element monsterData = CData_Monster.GetInstance().GetValue_ByID(nMonsterID);
        // A missing monster or model record ends ShowUI here, before rewards and labels are
        // filled, so those widgets keep whatever they showed last.
        if (monsterData.GetError())
        {
            return;
        }
        CData_MonsterModle_Element monModel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterData.m_ModleID);
        if (monModel.GetError())
        {
            return;
        }

        if (m_model == null)
        {
            // The load is asynchronous. CreateModel receives the asset later and reads fmodelSize
            // at that point.
            Game.ResourceManager.Instance.AddTaskLoad(monModel.m_UnitName, CreateModel);
        }
        
        string effectName = "common_guangquan1";
        // Index 0, and any index other than 1 or 2, uses the first ring effect.
        // CreateQualityEffect repeats this choice to ignore assets that do not match the current
        // index.
        if (nNoManLandIndex == 1)
        {
            effectName = "common_guangquan3";
        }
        else if (nNoManLandIndex == 2)
        {
            effectName = "common_guangquan6";
        }
        Game.ResourceManager.Instance.AddTaskLoad(effectName, CreateQualityEffect);
        
        ShowReward();

        //±⁄Ω«…π÷∑÷˝
        m_UIInfo.m_Label_KillScore.text = nScore.ToString();
        //–ƒµ√
        m_UIInfo.m_Label_Descript.text = descript;

        //’Ω¡¶º∂±
        m_UIInfo.m_Label_MonsterLv.text = monsterData.m_Level.ToString();

        //–«º∂£ª
        m_UIInfo.m_Label_MonsterDiffType1.gameObject.SetActive(nNoManLandIndex == 0);
        m_UIInfo.m_Label_MonsterDiffType2.gameObject.SetActive(nNoManLandIndex == 1);
        m_UIInfo.m_Label_MonsterDiffType3.gameObject.SetActive(nNoManLandIndex == 2);

        string qualityStr = string.Empty;
        CData_EctypeNoManLandAddValueCfg_Element data = CData_EctypeNoManLandAddValueCfg.GetInstance().GetValue_ByAddValueID(nAddValueID);
        if (data.GetError() == false)
        {
            //Ω”—°“ªÀ¼¡Ω¡˘
            string addValueText1 = data.m_AddValueText1;

            //≤ªæıÀ¼»˝¡˘
            string addValueText2 = string.Empty;
            string addValueText = data.m_AddValueText;
           
            //È»⁄Ì⁄¡˝”ÙÔ®⁄–Êÿı÷˚
            for (int i = 0; i < data.m_EnumAttr.Length;i++ )
            {
                // The attribute name comes from the emAttr value at position i with its EA_ prefix
                // removed, so the emAttr order must line up with m_EnumAttr. If the name lookup
                // fails, addValueText2 keeps the previous attribute's name.
                string strAttrName =((CData_EctypeNoManLandAddValueCfg_Element.emAttr)i).ToString().Replace("EA_", "");
                CData_AttributeName_Element attData = DataHelper.GetValue_ByIndex_AttributeName(strAttrName);
                if (attData.GetError() == false)
                {
                    addValueText2 = attData.m_Name;
                }

                int value = data.GetEnumAttr(i);
                bool bDelSuffix = true;

                //◊Ó∫Û“ªÕ¨Œﬁ“Â˚˜Êboolªÿ÷√
                if (value != 1000)
                {
                    //»◊˚˜»A– ¥”ı⁄Ãÿ¡ 
                    if (bDelSuffix == false)
                    {
                        addValueText1 += ",";
                    }

                    // Values are scaled around 1000 in tenths of a percent, using integer
                    // division. For example, 1150 gives " +15%", 850 gives " -15%", 1005 gives "
                    // +0%", and exactly 1000 adds nothing.
                    if (value > 1000)
                    {
                        addValueText1 = addValueText1 + addValueText2 + " +" + ((value - 1000) / 10) + "%";
                    }                    
                    else 
                    {
                        addValueText1 = addValueText1 + addValueText2 + " -" + ((1000 - value) / 10) + "%";
                    }
                }
  
            }
            qualityStr = data.m_AddValueText + monsterData.m_Name;
            // The colour key is 1-based, so index 0 reads NoManLandEctypeNameCalar1. When the key
            // is found, the name is wrapped in NGUI [colour]…[-] markup.
            string sKey = "NoManLandEctypeNameCalar" + (nNoManLandIndex + 1).ToString();
            CData_ParameterConfig_Element param = CData_ParameterConfig.GetInstance().GetValue_ByIndex(sKey);
            if (param.GetError() == false)
            {
                qualityStr = "[" + param.m_Value + "]" + qualityStr + "[-]";
            }
            
            m_UIInfo.m_Label_EctypeName.text = qualityStr;
            m_UIInfo.m_Label_AddValueProperty.text = addValueText1;
        }
    }
    /// <summary>
    /// …˙≥…∆∑÷ µƒ÷ ¡ø
    /// </summary>
    /// <param name="obj"></param>
    private void CreateQualityEffect(UnityEngine.Object obj)
    {
        // Drops load results that are null or whose asset name differs from the effect chosen for
        // the current nNoManLandIndex. This keeps a callback from an earlier activation from
        // attaching the wrong ring.
        if (obj == null)
        {
            return;
        }
        string effectName = "common_guangquan1";
        if (nNoManLandIndex == 1)
        {
            effectName = "common_guangquan3";
        }
        else if (nNoManLandIndex == 2)
        {
            effectName = "common_guangquan6";
        }
        if (effectName != obj.name)
        {
            return;
        }
        // An existing effect is first reactivated. It is then destroyed unless its object name
        // equals effectName, in which case the method returns early.
        if (m_effect_quality)
        {
            m_effect_quality.SetActive(true);
            if (m_effect_quality.name != effectName)
            {
                UnityEngine.GameObject.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }

        if (obj == null)
            return;
        
        // The effect is tilted -15 degrees about X, parented under the model anchor and lowered 6
        // local units. It is then passed with the rotate sprite to
        // ChangeRenderQueue.SetGoBeforeTarget.
        m_effect_quality = GameObject.Instantiate(obj, m_UIInfo.m_GameObject_ModelPos.transform.position, UnityEngine.Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        m_effect_quality.transform.parent = m_UIInfo.m_GameObject_ModelPos.transform;
        m_effect_quality.transform.localPosition = new Vector3(0, -6, 0);

        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_ModelRot);
    }
    /// <summary>
    /// …˙≥… ……ÃÂ
    /// </summary>
    public void CreateModel(UnityEngine.Object obj)
    {
        // Only the first non-null asset that arrives while m_model is null is instantiated; later
        // callbacks are ignored.
        if (m_model == null)
        {
            if (obj == null)
                return;
            float monScale = fmodelSize;
            // The drag handler is attached only here, so rotation starts working once a model has
            // been created.
            UIEventListener.Get(m_UIInfo.m_Sprite_ModelRot.gameObject).onDrag = RotateModel;
            m_model = GameObject.Instantiate(obj) as GameObject;
            m_model.transform.parent = m_UIInfo.m_GameObject_ModelPos.transform;
            m_model.transform.localRotation = Quaternion.identity;
            // The uniform scale comes from fmodelSize, parsed in ShowUI. For example, 1.5 makes
            // the model 1.5 times its prefab size.
            m_model.transform.localScale = Vector3.one * monScale;
            m_model.transform.localPosition = Vector3.zero;

            // Any clip that is playing is stopped. If the model has a fight_idle clip, that clip
            // is queued on loop; a model without it stays still.
            m_model.animation.Stop();
            AnimationState state = m_model.animation["fight_idle"];
            if (state)
            {
                state.wrapMode = WrapMode.Loop;//≤•∑≈¢Ú – ˙
                m_model.animation.PlayQueued("fight_idle");
            }

            //--≤˝ø⁄uiìÕśÿÿÓπÿDªÄ»¶ œﬁ
            SkinnedMeshRenderer[] skins = m_model.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer sk in skins)
            {
                // Only skinned mesh renderers are moved to layer 11; other child objects keep
                // their layer.
                sk.gameObject.layer = 11;
            }
        }
    }

    void RotateModel(GameObject go, Vector2 delta)
    {
        // Only horizontal drag matters. Dragging right by 10 pixels turns the model -10 degrees
        // about its own Y axis.
        if (delta.x != 0)
        {
            GameObject _model = m_model;
            if (!_model)
                return;
            _model.transform.Rotate(0, -delta.x, 0);
        }
    }

    /// <summary>
    /// ΩÚ»Î……ÃÂ
    /// </summary>
    void OnBtnEnter(GameObject go)
    {
        // The panel closes before the scene check, so it stays closed even when validation fails
        // and entry is abandoned.
        OnBtnClose(null);
        if (!MisaVia.LittlePackage.isResSceneValidateByEctypeID(nEctypeID))
        {
            return;
        }
        Mgr.Prop.WorldMap.SetPassID(nEctypeID);//…Ë÷√◊ÓΩ¸µƒ……ÃÂæ≤Ã¨ID£¨∑Ò‘Ú ∑«∑®Ω¯»Î
        // The PVP activity type is reset to -1 before the hero selection frame opens.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        Mgr.UI.Active(FrameID.SELHERO_FRAME, null);
    }

    private void ShowReward()
    {
        // Each positive experience, coin or brand award is added under its own fixed key; zero or
        // negative amounts are left out.
        Dictionary<int, int> rewardItems = new Dictionary<int, int>();
        CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(nEctypeID);
        if (cfg.m_ExpAward > 0 && !rewardItems.ContainsKey(57))
        {
            rewardItems.Add(57, cfg.m_ExpAward);
        }
        if (cfg.m_CoinReward > 0 && !rewardItems.ContainsKey(51))
        {
            rewardItems.Add(51, cfg.m_CoinReward);
        }
        if (cfg.m_BrandReward > 0 && !rewardItems.ContainsKey(53))
        {
            rewardItems.Add(53, cfg.m_BrandReward);
        }

        // A pooled icon gets a UIEquipPro, is passed to LoadGoods, and is destroyed once LoadGoods
        // returns. The icons LoadGoods returns replace _itemList.
        GameObject prefeb = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        prefeb.AddComponent<UIEquipPro>();
        _itemList = BaseGenerate.LoadGoods(cfg.m_EctypeAward, rewardItems, 100f, 
            m_UIInfo.m_RewardItemPos.transform, prefeb, DescTipType.Item);
        GameObject.Destroy(prefeb);
    }

    public void AddScore()
    {
        // Adds nScore to the shared total and increments the entry counter. Nothing in this class
        // calls it.
        UnitySystemConf.SystemData.m_uiNoManLandScore += (uint)(nScore);
        UnitySystemConf.SystemData.m_ucNoManLandEnterTimes++;
    }
}
